/*
 * Keeps one object alive across scene loads and records the highest GameLogic score, updating it
 * only once the player is dead.
 */
using UnityEngine;

public class RecordKeeperScript : MonoBehaviour
{

    [SerializeField] private GameLogicScript gameLogic;

    private static RecordKeeperScript instance;

    public float record;

    private void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
        else
        {
            Destroy(gameObject);
        }

        DontDestroyOnLoad(gameObject);
    }

    private void Update()
    {
        // This is looked up every frame so that it follows the GameLogic of the current scene.
        gameLogic = GameObject.Find("GameLogic").GetComponent<GameLogicScript>();

        if (record < gameLogic.Score && gameLogic.playerDead == true)
        {
            record = gameLogic.Score;
        }
    }
}
