/*
 * Binds a UI slider to the music volume on the object named MusicPlayer, found at Awake, and
 * writes each change back.
 */
using UnityEngine;
using UnityEngine.UI;

public class MusicSliderScript : MonoBehaviour
{
    [SerializeField] private MusicPlayerScript musicPlayer;
    Slider slider;

    public float musicValue;

    private void Awake()
    {
        musicPlayer = GameObject.Find("MusicPlayer").GetComponent<MusicPlayerScript>();

        slider = gameObject.GetComponent<Slider>();

        slider.value = musicPlayer.musicVolume;

        slider.onValueChanged.AddListener((float value) => { ValueChangeCheck(); });
    }

    private void ValueChangeCheck()
    {
        musicPlayer.musicVolume = slider.value;

        // Also stores a whole-number percent, truncated: 0.756 gives 75.6 and then 75.
        musicValue = musicPlayer.musicVolume * 100;

        musicPlayer.MusicInt = (int)musicValue;
    }
}
