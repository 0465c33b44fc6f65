/*
 * Fills the game-over texts: on Awake it finds the GameLogic and RecordKeeper objects and shows
 * "New Record!" only when the score is strictly above the stored record, so a tie shows the record
 * itself. ScoreCount activates this object and writes the given score.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameOver : MonoBehaviour
{

    public Text pointsText;
    [SerializeField] private GameLogicScript gameLogic;
    [SerializeField] private RecordKeeperScript recordScript;

    private void Awake()
    {
        gameLogic = GameObject.Find("GameLogic").GetComponent<GameLogicScript>();
        recordScript = GameObject.Find("RecordKeeper").GetComponent<RecordKeeperScript>();

        if (recordScript.record < gameLogic.Score)
        {
            GameObject.Find("Record").GetComponent<Text>().text = "New Record!";
        }
        else
        {
            GameObject.Find("Record").GetComponent<Text>().text = "Current Record: " + recordScript.record.ToString();
        }

        
    }
    public void ScoreCount(int Score)
    {
        gameObject.SetActive(true);
        pointsText.text = "Your Score is: " + Score.ToString();

       
    }


}
