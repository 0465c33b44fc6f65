/*
 * Plays the Game scene through typed commands and checks it frame by frame, with 60 frames to a
 * second. The lookup properties search the scene on every read, so they still work after a reload
 * replaces the objects. Tests that need the player to stay alive set its gravity scale to 0 or
 * turn the spawner off.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class GameTests : Session
{
    /// <summary>
    /// Each read calls GameObject.Find again, which only sees active objects, so these fail while
    /// the Game scene is not loaded.
    /// </summary>
    private static GameLogicScript Logic => GameObject.Find("GameLogic").GetComponent<GameLogicScript>();

    private static PlayerScript Player => GameObject.Find("Player").GetComponent<PlayerScript>();

    private static Rigidbody2D Body => GameObject.Find("Player").GetComponent<Rigidbody2D>();

    private static Transform PlayerAt => GameObject.Find("Player").transform;

    private static FloorDetectionScript Feet => GameObject.Find("Floor Detection").GetComponent<FloorDetectionScript>();

    // Starts a game; with the spawner off, the player has the first long ground alone.
    private static void StartGame(bool spawner = true)
    {
        // The extra frame lets the scene load finish before the spawner is looked up.
        Do("click Start Button", "frames 1");
        GameObject.Find("GroundSpawner").SetActive(spawner);
    }

    // Runs frames while the player rises; gives the height reached.
    private static float Rise()
    {
        // Stops at the first frame with no upward speed, so the returned y is the peak of the
        // jump.
        while (Body.velocity.y > 0)
        {
            Do("frames 1");
        }
        return PlayerAt.position.y;
    }

    [Fact]
    public void StartLoadsTheGameWithTheGameTheme()
    {
        AudioSource menuTheme = Themes()[0];
        StartGame();
        Assert.Equal("Game", SceneManager.GetActiveScene().name);
        // The menu's AudioSource compares equal to null after the load, which shows the scene
        // change replaced the music object.
        Assert.True(OnScreen("Player") && Themes()[1].isPlaying && menuTheme == null);
        Assert.False(Themes()[0].isPlaying);
    }

    [Fact]
    public void EffectsVolumeReachesTheGameSoundsAndThePauseScreen()
    {
        Do("click Options Button", "slide SFX Slider 0.8", "click Back Button");
        StartGame();
        // The SFX volume chosen in the menu has to reach every effect source in the new scene.
        Assert.All(new[] { Player.playerJump, Logic.playerDeath, GameObject.Find("CoinCollector").GetComponent<CoinCollectorScript>().coinCollected },
            sound => Assert.Equal(0.8f, sound.volume));

        Do("click Pause Button", "frames 1");
        // Music was never moved, so it still shows its starting 50.
        Assert.Equal("50", TextOf("Music Volume Text"));
        Assert.Equal("80", TextOf("SFX Volume Text"));
        Do("slide SFX Slider 0.2", "slide Music Slider 0.4", "frames 1");
        Assert.Equal(0.2f, Player.playerJump.volume);
        Assert.Equal(0.4f, Themes()[1].volume);
    }

    [Fact]
    public void PlatformsSpawnEachSecondMoveLeftVanishAndSpeedUpFromFifty()
    {
        StartGame();
        // With no gravity the player cannot fall and die, so the run lasts the whole 150 seconds.
        Body.gravityScale = 0;
        HashSet<GameObject> seen = new HashSet<GameObject> { GameObject.Find("Ground") };
        int platforms = 0;
        int coins = 0;
        float speed = 6;
        // 9000 frames is 150 seconds: the score passes 50 well before the halfway point, which
        // leaves far more than the 76 one-per-second steps the speed needs to reach its cap.
        for (int frame = 0; frame < 60 * 150; frame++)
        {
            Do("frames 1");
            foreach (GameObject moving in GameObject.FindGameObjectsWithTag("Floor").Concat(GameObject.FindGameObjectsWithTag("Coin")))
            {
                Vector3 position = moving.transform.position;
                Assert.True(position.x > -20);
                if (seen.Add(moving))
                {
                    // Only the first sighting of an object is checked, since that is its spawn
                    // point; the starting Ground is already in seen and is never counted.
                    Assert.Equal(12, position.x);
                    if (moving.CompareTag("Coin"))
                    {
                        coins++;
                        continue;
                    }
                    platforms++;
                    Assert.InRange(position.y, -4, 3);
                    float now = moving.GetComponent<LevelMovement>().moveSpeed;
                    // The speed must be exactly 6 below 50 points and must never drop from one new
                    // platform to the next.
                    Assert.True(Logic.Score < 50 ? now == 6 : now >= speed);
                    speed = now;
                }
            }
        }
        // One platform a second for 150 seconds, with a few missed at the edges.
        Assert.InRange(platforms, 145, 150);
        Assert.InRange(coins, 10, 50);
        // The script's float sum of 0.01 steps passes 0.75 one step late: 1.76 times.
        Assert.InRange(speed, 6 * 1.75f, 6 * 1.76f + 0.01f);
    }

    [Fact]
    public void JumpOnlyFromTheGroundOnceUntilLandingAndShorterWhenLetGo()
    {
        StartGame(spawner: false);
        Do("frames 5", "press Space", "frames 1");
        // The first frame after pressing gives the full jump speed of 24 and starts the jump
        // sound.
        Assert.Equal(24, Body.velocity.y);
        Assert.True(Player.playerJump.isPlaying);
        Assert.InRange(Rise(), 4.5f, 5.2f);

        // W pressed at the peak must not start a second jump in the air.
        Do("release Space", "press W", "frames 1");
        Assert.True(Body.velocity.y < 0);
        Do("release W", "frames 30");
        Assert.True(Feet.isGrounded);

        foreach (KeyCode key in new[] { KeyCode.UpArrow, KeyCode.Mouse0 })
        {
            // Three frames of holding before release must give a clearly shorter rise than the
            // full jump.
            Do($"press {key}", "frames 3", $"release {key}", "frames 1");
            Assert.InRange(Rise(), 0.5f, 2.5f);
            Do("frames 30");
            Assert.True(Feet.isGrounded);
        }
    }

    [Fact]
    public void JumpJustAfterRunningOffTheGroundButNotLater()
    {
        foreach ((int frames, bool jumps) in new[] { (2, true), (10, false) })
        {
            // The constructor starts the program only once, so each case starts it again.
            Program.Start();
            StartGame(spawner: false);
            // With the spawner off, the player runs until it leaves the end of the first ground.
            for (int frame = 0; frame < 600 && Feet.isGrounded; frame++)
            {
                Do("frames 1");
            }
            // A jump 2 frames after leaving the ground still works; one 10 frames after does not.
            Do($"frames {frames}", "press Space", "frames 1");
            Assert.Equal(jumps, Body.velocity.y == 24);
        }
    }

    [Fact]
    public void PointEachSecondAndFiveForACoinWithItsSoundAndParticles()
    {
        StartGame(spawner: false);
        Body.gravityScale = 0;
        // 183 frames is just over 3 seconds, so 3 points.
        Do("frames 183");
        Assert.Equal(3, Logic.Score);

        // A copy of the coin placed in the player's path; the loop records its last x until
        // collecting destroys it.
        GameObject coin = Object.Instantiate(Logic.coinMoveScript.gameObject, new Vector3(-3, 0, 0), Quaternion.identity);
        float x = 0;
        while (coin != null)
        {
            x = coin.transform.position.x;
            Do("frames 1");
        }
        // 3 points plus 5 for the coin.
        Assert.Equal("8", TextOf("Points"));
        Assert.True(GameObject.Find("CoinCollector").GetComponent<CoinCollectorScript>().coinCollected.isPlaying);
        GameObject particles = GameObject.Find("Particle System");
        Assert.True(particles.GetComponent<ParticleSystem>().isPlaying);
        // The particles start where the coin was last seen and have since moved left by a frame or
        // so.
        Assert.InRange(particles.transform.position.x, x - 0.2f, x);
    }

    [Fact]
    public void CameraFollowsThePlayerUpAndBackgroundsScrollAndLoop()
    {
        StartGame(spawner: false);
        Transform camera = GameObject.Find("Main Camera").transform;
        Do("press Space", "frames 1");
        Rise();
        // Compared to 3 decimals: the camera sits 2.8 below the player.
        Assert.Equal(PlayerAt.position.y - 2.8f, camera.position.y, 3);
        Assert.True(camera.position.y > 1.5f);
        (float last, float back) = UntilItLoops("Clouds Close");
        // The close clouds drift past -19.5 and then jump back to x = 1.
        Assert.True(last < -19.5f && back == 1);
    }

    [Fact]
    public void PauseStopsTheGameUntilContinueAndGoesToTheMenu()
    {
        StartGame(spawner: false);
        Do("frames 60", "press Escape", "frames 1", "release Escape");
        Assert.True(OnScreen("Continue Button") && !OnScreen("Pause Button"));
        float score = Logic.Score;
        Transform ground = GameObject.Find("Ground").transform;
        float x = ground.position.x;
        // While paused, held keys, the score, the ground and the player's vertical speed must all
        // stay still.
        Do("press Space", "frames 120", "release Space", "frames 1");
        Assert.True(Logic.Score == score && ground.position.x == x && Body.velocity.y == 0);

        // Escape a second time resumes, and the score and ground move again.
        Do("press Escape", "frames 1", "release Escape", "frames 120");
        Assert.True(OnScreen("Pause Button") && !OnScreen("Options") && Logic.Score > score && ground.position.x < x);

        Do("click Pause Button");
        // The pause button stops time by setting the time scale to 0.
        Assert.Equal(0, Time.timeScale);
        Do("click Continue Button");
        Assert.Equal(1, Time.timeScale);
        Do("click Pause Button", "click Main Menu Button", "frames 1");
        // Leaving for the menu must put the time scale back to 1.
        Assert.True(Time.timeScale == 1 && OnScreen("Start Button"));
    }

    [Fact]
    public void GameOverShowsScoreAndRecordAndRestartsOrExits()
    {
        StartGame();
        // Waits at most 60 seconds for the player to die among the spawned platforms.
        for (int frame = 0; frame < 60 * 60 && !Logic.playerDead; frame++)
        {
            Do("frames 1");
        }
        float score = Logic.Score;
        Assert.True(Logic.playerDeath.isPlaying);
        Assert.Equal($"Your Score is: {score}", TextOf("Score Text"));
        // The first run of a session beats the stored record.
        Assert.Equal("New Record!", TextOf("Record"));
        Assert.False(OnScreen("Points") || OnScreen("GroundSpawner") || Themes()[1].isPlaying);
        Assert.Single(Logic.backgroundMusic.GetComponents<BackgroundMusicScript>());
        Do("frames 120");
        // After death the score stays frozen.
        Assert.Equal(score, Logic.Score);

        Do("press R", "frames 2", "release R");
        Assert.True(OnScreen("Points") && !Logic.playerDead);
        // Dropping the player below -5 ends the new run at once.
        PlayerAt.position = new Vector3(-5, -6, 0);
        Do("frames 1");
        // The fresh run's lower score now shows the record kept from the first run.
        Assert.Equal($"Current Record: {score}", TextOf("Record"));

        Do("click Restart Button", "frames 1");
        Assert.False(Logic.playerDead);
        PlayerAt.position = new Vector3(-5, -6, 0);
        Do("frames 1", "click Exit Button", "frames 1");
        Assert.True(OnScreen("Start Button") && Themes()[0].isPlaying);
    }
}
