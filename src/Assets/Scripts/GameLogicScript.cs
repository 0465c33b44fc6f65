/*
 * Runs the in-game loop each frame: it adds the player's and the coin collector's scores into
 * Score and shows it, ends the run once the player drops to y -5 or lower, and writes one shared
 * move speed into the coin, the three grounds and the particle mover. Timer wraps to 0 about once
 * a second, and from a score of 50 each wrap adds 0.01 to extraSpeed. After death, R or Space
 * reloads the Game scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameLogicScript : MonoBehaviour
{
    [SerializeField] private Text myText;
    [SerializeField] private GameObject Player;

    public float Timer = 0.01f;

    //Scripts
    public GameObject groundSpawner;

    public PlayerScript script;
    public CoinCollectorScript coinCollector;
    public BackgroundMusicScript backgroundMusic;

    public LevelMovement coinMoveScript;
    public LevelMovement Ground1MoveScript;
    public LevelMovement Ground2MoveScript;
    public LevelMovement Ground3MoveScript;
    public CoinParticleScript ParticleSystem;

    [SerializeField] private Text bestScore;
    public GameObject GameOverScreen;
    public GameObject Points;

    [SerializeField] public AudioSource playerDeath;

    public bool playerDead = false;

    public float Score;

    private float extraSpeed;


    private void Update()
    {
        Scene scene = SceneManager.GetActiveScene();
        Timer += Time.deltaTime;

        // (int)Timer reaches 1 once a second has built up, so Timer is exactly 0 only for the rest
        // of this frame; the speed step below relies on that.
        if ((int)Timer == 1)
        {
            Timer = 0;
        }

        Score = script.playerScore + coinCollector.coinScore;

        myText.text = Score.ToString();  

        // The playerDead check makes GameOver run once per death even while the body keeps
        // falling.
        if (Player.transform.position.y <= -5 && playerDead == false)
        {
            GameOver();
        }

        if (playerDead == false && (int)Score < 50)
        {
            coinMoveScript.moveSpeed = 6;
            Ground1MoveScript.moveSpeed = 6;
            Ground2MoveScript.moveSpeed = 6;
            Ground3MoveScript.moveSpeed = 6;
            ParticleSystem.moveSpeed = 6;
        }
        if (playerDead == false && (int)Score >= 50)
        {



            // Speed is 6 × (1 + extraSpeed), so after 10 steps it is 6 × 1.1 = 6.6; stepping stops
            // once extraSpeed is no longer below 0.75.
            if (Timer == 0 && extraSpeed < 0.75f)
            {
                extraSpeed += 0.01f;

                coinMoveScript.moveSpeed = 6 * (1 + extraSpeed);
                Ground1MoveScript.moveSpeed = 6 * (1 + extraSpeed);
                Ground2MoveScript.moveSpeed = 6 * (1 + extraSpeed);
                Ground3MoveScript.moveSpeed = 6 * (1 + extraSpeed);
                ParticleSystem.moveSpeed = 6 * (1 + extraSpeed);
            }
            else
            {
                // Between steps the same speed is written again, so all five movers stay equal
                // every frame.
                coinMoveScript.moveSpeed = 6 * (1 + extraSpeed);
                Ground1MoveScript.moveSpeed = 6 * (1 + extraSpeed);
                Ground2MoveScript.moveSpeed = 6 * (1 + extraSpeed);
                Ground3MoveScript.moveSpeed = 6 * (1 + extraSpeed);
                ParticleSystem.moveSpeed = 6 * (1 + extraSpeed);
            }
        }

        if (Input.GetKeyDown(KeyCode.R) || Input.GetKeyDown(KeyCode.Space))
        {
            // Space is also the jump key, so the reload waits for death and for the Game scene.
            if (scene.name == "Game" && playerDead == true)
            {
                Restart();
            }
        }

       
    }

    public void GameOver()
    {
        playerDead = true;
        playerDeath.Play();
        bestScore.text = "Your Score is: " + Score.ToString();
        groundSpawner.SetActive(false);
        GameOverScreen.SetActive(true);
        Points.SetActive(false);

        // The music object is found by tag at death; only Themes[1], the game theme, is stopped.
        backgroundMusic = GameObject.FindGameObjectWithTag("MusicPlay").GetComponent<BackgroundMusicScript>();

        backgroundMusic.Themes[1].Stop();
    }


    public void Exit()
    {
        SceneManager.LoadScene("MainMenu");
    }

    public void Restart()
    {
        SceneManager.LoadScene("Game");
    }

}
