/*
 * Drives the main menu through the same typed commands: switching between panels, the wallpaper
 * modes, leaving the program, and the two volume sliders.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class MenuTests : Session
{
    [Fact]
    public void ControlsAndOptionsOpenFromTheMenuAndBackReturnsToIt()
    {
        Do("click Controls Button");
        Assert.True(OnScreen("Controls") && OnScreen("Square"));
        Assert.False(OnScreen("MainMenuCanvas"));
        // Clicking a hidden button only writes an error to the output and leaves the menu scene
        // loaded.
        Assert.Contains("no button \"Start Button\"", Do("click Start Button", "frames 1"));
        Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);

        Do("click Back Button");
        Assert.True(OnScreen("Start Button"));
        Assert.False(OnScreen("Controls") || OnScreen("Square"));

        Do("click Options Button");
        Assert.True(OnScreen("Music Slider"));
        Do("click Back Button");
        Assert.True(OnScreen("Start Button"));
        Assert.False(OnScreen("Options"));
    }

    [Fact]
    public void WallpaperModeShowsEachWallpaperAndEscapeReturnsToOptions()
    {
        Do("click Options Button");
        foreach ((string button, string wallpaper) in new[] { ("Gameplay", "GameplayWallpaper"), ("Menu", "MenuWallpaper"), ("Gameplay Moving", "GameplayMovingWallpaper") })
        {
            Do("click Wallpaper Mode Button");
            // Wallpaper mode hides the background and menu panels so that only the chosen
            // wallpaper shows.
            Assert.False(OnScreen("Background") || OnScreen("Options") || OnScreen("Square"));
            Do($"click {button} Wallpaper Button");
            Assert.True(OnScreen(wallpaper));
            Assert.False(OnScreen("WallpaperMode"));
            if (wallpaper == "GameplayMovingWallpaper")
            {
                (float last, float back) = UntilItLoops("Clouds Close");
                // On the menu wallpaper the clouds loop from past -17.5 back to x = 0, not the 1
                // used in the game scene.
                Assert.True(last < -17.5f && back == 0);
            }
            Do("press Escape", "frames 1", "release Escape");
            Assert.True(OnScreen("Options") && OnScreen("Background") && OnScreen("Square"));
            Assert.False(OnScreen(wallpaper));
        }
    }

    [Fact]
    public void ExitEndsTheRun()
    {
        Do("click Exit Button");
        // Exit must end the play session and leave no menu behind.
        Assert.False(Application.isPlaying);
        Assert.False(OnScreen("MainMenu"));
    }

    [Fact]
    public void MenuThemePlaysAndTheSlidersSetTheVolumes()
    {
        AudioSource[] themes = Themes();
        Assert.True(themes[0].isPlaying);
        Assert.False(themes[1].isPlaying);

        Do("click Options Button", "slide Music Slider 0.3", "slide SFX Slider 0.8", "frames 1");
        // One music slider sets the volume of both the menu theme and the game theme.
        Assert.All(themes, theme => Assert.Equal(0.3f, theme.volume));
        Assert.Equal("30", TextOf("Music Volume Text"));
        Assert.Equal("80", TextOf("SFX Volume Text"));
    }
}
