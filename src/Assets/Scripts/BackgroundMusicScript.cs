using UnityEngine;
using UnityEngine.SceneManagement;

public class BackgroundMusicScript : MonoBehaviour
{

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public AudioSource[] Themes;

    private void Awake()
    {
        Themes = GetComponents<AudioSource>();

         Scene scene = SceneManager.GetActiveScene();
        switch(scene.name)
        {
            case "MainMenu":
                Themes[0].Play();
                break;
            case "Game":
                Themes[1].Play();
                break;
            default:
                break;
        }
    }
}
