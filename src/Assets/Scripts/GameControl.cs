/*
 * Fetches GameLogic's score, truncated to an int, and hands it to the game-over screen.
 */
using UnityEngine;

public class GameControl : MonoBehaviour
{
    public GameOver GameOver;

    private int maxPoints;

    public void GameOverScreen()
    {
        maxPoints = (int)GameObject.Find("GameLogic").GetComponent<GameLogicScript>().Score;
        GameOver.ScoreCount(maxPoints);
    }
}
