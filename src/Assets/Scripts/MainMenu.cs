/*
 * Drives the main menu by toggling panels: the main canvas, Options, Controls, and a shared Square
 * overlay shown with either sub-panel. From Options, wallpaper mode hides the menu and Background
 * and shows a chooser; each chooser button swaps in one wallpaper. Escape from any wallpaper
 * returns to Options.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MainMenu : MonoBehaviour
{
    [SerializeField] private GameObject MainMenuCanvas;
    [SerializeField] private GameObject Options;
    [SerializeField] private GameObject Controls;

    [SerializeField] private GameObject WallpaperMode;
    [SerializeField] private GameObject GameplayWallpaper;
    [SerializeField] private GameObject GameplayMovingWallpaper;
    [SerializeField] private GameObject MenuWallpaper;
    [SerializeField] private GameObject Background;
    [SerializeField] private GameObject Square;

    void Update()
    {
        // Escape is only checked while the chooser or a wallpaper is active; it hides all four and
        // restores Options, Background and Square.
        if (WallpaperMode.activeInHierarchy == true || GameplayWallpaper.activeInHierarchy == true || GameplayMovingWallpaper.activeInHierarchy == true || MenuWallpaper.activeInHierarchy == true)
        {
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                WallpaperMode.SetActive(false);
                GameplayWallpaper.SetActive(false);
                GameplayMovingWallpaper.SetActive(false);
                MenuWallpaper.SetActive(false);

                Options.SetActive(true);
                Background.SetActive(true);
                Square.SetActive(true);
            }
        }
    }
    public void GameStart()
    {
        // Loads the Game scene asynchronously without keeping the returned operation.
        SceneManager.LoadSceneAsync("Game");
    }
    public void GameControls()
    {
        MainMenuCanvas.SetActive(false);

        Square.SetActive(true);

        Controls.SetActive(true);
    }
    public void GameOptions()
    {
        MainMenuCanvas.SetActive(false);

        Square.SetActive(true);

        Options.SetActive(true);
    }

    public void WallpaperModeActivate()
    {
        // Background stays off until Escape turns it back on in Update.
        Background.SetActive(false);

        WallpaperMode.SetActive(true);

       

        Options.SetActive(false);

        Square.SetActive(false);
    }

    public void GWActivate()
    {
        WallpaperMode.SetActive(false);

        GameplayWallpaper.SetActive(true);
    }
    public void GMWActivate()
    {
        WallpaperMode.SetActive(false);

        GameplayMovingWallpaper.SetActive(true);
    }
    public void MWActivate()
    {
        WallpaperMode.SetActive(false);

        MenuWallpaper.SetActive(true);

        
    }

    /// <summary>
    /// Returns from either sub-panel; hiding both Options and Controls means the caller need not
    /// know which was open.
    /// </summary>
    public void BackToMenu()
    {
        Options.SetActive(false);

        Controls.SetActive(false);

        Square.SetActive(false);

        MainMenuCanvas.SetActive(true);
    }

    public void GameExit()
    {
        Application.Quit();
    }
}
