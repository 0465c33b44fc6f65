/*
 * Keeps a single audio settings object alive across scene loads, and applies its volumes to the
 * game's audio sources every frame. Awake enforces the single instance. Update recreates the
 * background music from the BGM prefab if no MusicPlay-tagged object exists, then sets both theme
 * volumes and the death, jump and coin sounds. UpdateMusicVolume and UpdateSFXVolume only store
 * the new levels, and the next Update applies them.
 */
using UnityEngine;
using Unity.VisualScripting;

public class MusicPlayerScript : MonoBehaviour
{
    [SerializeField] private GameLogicScript logicScript;
    [SerializeField] private PlayerScript playerScript;
    [SerializeField] private CoinCollectorScript coinCollectorScript;
    [SerializeField] private BackgroundMusicScript script;

    [SerializeField] private GameObject BGM;

    private static MusicPlayerScript instance;

    public float musicVolume = 0.5f;
    public float sfxVolume = 0.5f;

    [DoNotSerialize]
    public int MusicInt = 50;

    [DoNotSerialize]
    public int SFXInt = 50;

    // Start is called before the first frame update
    void Start()
    {

    }

    private void Awake()
    {
        Singleton();
    }

    // Update is called once per frame
    void Update()
    {

        if (GameObject.FindGameObjectWithTag("MusicPlay") == null)
        {
            Instantiate(BGM);

            // This lookup finds the new instance only if the BGM prefab carries the MusicPlay tag.
            script = GameObject.FindGameObjectWithTag("MusicPlay").AddComponent<BackgroundMusicScript>();
        }

        //Music
        script.Themes[0].volume = musicVolume;
        script.Themes[1].volume = musicVolume;

        //SFX
        logicScript = GameObject.Find("GameLogic").GetComponent<GameLogicScript>();

        // These objects are looked up again every frame, so the references follow whichever scene
        // is currently loaded.
        playerScript = GameObject.Find("Player").GetComponent<PlayerScript>();


        coinCollectorScript = GameObject.Find("CoinCollector").GetComponent<CoinCollectorScript>();

        logicScript.playerDeath.volume = sfxVolume;
        playerScript.playerJump.volume = sfxVolume;
        coinCollectorScript.coinCollected.volume = sfxVolume;
    }

    public void Singleton()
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

    public void UpdateMusicVolume(float volume)
    {
        musicVolume = volume;
        // The percentage is truncated, so 0.75 gives 75 and 0.999 gives 99.
        MusicInt = (int)(100 * volume);
    }

    public void UpdateSFXVolume(float volume)
    {
        sfxVolume = volume;
        SFXInt = (int)(100 * volume);
    }
}
