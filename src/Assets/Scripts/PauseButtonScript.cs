/*
 * Pauses on Escape or a call to OnPause: hides this button, shows the options panel, sets
 * Time.timeScale to 0 and sets isPaused.
 */
using UnityEngine;
using UnityEngine.UI;


public class PauseButtonScript : MonoBehaviour
{
    [SerializeField] private GameObject options;
    [SerializeField] private GameLogicScript gameLogicScript;
    [SerializeField] private Rigidbody2D playerRb;

    public bool isPaused = false;

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            OnPause();

            // Only the Escape path halves upward velocity; a direct OnPause call leaves it alone.
            if (playerRb.velocity.y > 0)
            {
                playerRb.velocity = new Vector2(playerRb.velocity.x, playerRb.velocity.y * 0.5f);
            }
        }
    }
    public void OnPause()
    {
        gameObject.SetActive(false);

        options.SetActive(true);

        Time.timeScale = 0;

        // A Timer of exactly 0 becomes 0.001, so it is nonzero after a pause.
        if (gameLogicScript.Timer == 0)
        {
            gameLogicScript.Timer = 0.001f;
        }

        isPaused = true;
    }
}
