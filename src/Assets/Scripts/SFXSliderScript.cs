/*
 * Binds a UI slider to the sound-effect volume on the object named MusicPlayer, found at Awake,
 * and writes each change back.
 */
using UnityEngine;
using UnityEngine.UI;

public class SFXSliderScript : MonoBehaviour
{
    [SerializeField] private MusicPlayerScript musicPlayer;
    Slider slider;

    public float sfxValue;

    private void Awake()
    {
        musicPlayer = GameObject.Find("MusicPlayer").GetComponent<MusicPlayerScript>();

        slider = gameObject.GetComponent<Slider>();

        slider.value = musicPlayer.sfxVolume;

        slider.onValueChanged.AddListener((float value) => { ValueChangeCheck(); });
    }

    private void ValueChangeCheck()
    {
        musicPlayer.sfxVolume = slider.value;

        // Also stores a whole-number percent, truncated: 0.309 gives 30.9 and then 30.
        sfxValue = musicPlayer.sfxVolume * 100;

        musicPlayer.SFXInt = (int)sfxValue;
    }
}
