/*
 * Spawns a ground platform, and sometimes a coin, at this object's x position on every frame where
 * the game logic's Timer equals zero. One of three ground prefabs is picked at random, at a random
 * height from -4 to 3, and any coin is placed 1.2 units above that height.
 */
using UnityEngine;

public class GroundSpawnScript : MonoBehaviour
{
    [SerializeField] private GameLogicScript logicScript;

    [SerializeField] private GameObject GroundTypeOne;
    [SerializeField] private GameObject GroundTypeTwo;
    [SerializeField] private GameObject GroundTypeThree;

    [SerializeField] private GameObject Coin;

    private float randomHeight;
    private float minHeight = -4.0f;
    private float maxHeight = 3.0f;


    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // This is rolled every frame but only used on frames that spawn.
        randomHeight = Random.Range(minHeight, maxHeight);

        if (logicScript.Timer == 0)
        {
            // The integer overload of Random.Range excludes its upper bound, so this gives 1, 2 or
            // 3 and the default case never runs.
            int groundType = Random.Range(1, 4);
            // This gives 1 to 5, so a roll of 5 adds a coin to about one spawn in five.
            int coinRoll = Random.Range(1, 6);

            switch (groundType)
            {
                case 1:
                    Instantiate(GroundTypeOne, new Vector2(transform.position.x, randomHeight), Quaternion.identity);
                    break;
                case 2:
                    Instantiate(GroundTypeTwo, new Vector2(transform.position.x, randomHeight), Quaternion.identity);
                    break;
                case 3:
                    Instantiate(GroundTypeThree, new Vector2(transform.position.x, randomHeight), Quaternion.identity);
                    break;
                default:
                    break;
            }

            if (coinRoll == 5)
            {
                Instantiate(Coin, new Vector2(transform.position.x, randomHeight + 1.2f), Quaternion.identity);
            }

           
        }
    }
}
