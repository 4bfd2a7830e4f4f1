/*
 * Counts down a timer shown on a slider. When it runs out, the code silences the enemy mixer
 * group's exposed parameter, plays the win sound, stops the music and shows the completion
 * objects. Start first applies the saved "Sound" setting to the same mixer parameter.
 */
using UnityEngine.Audio;
using UnityEngine.UI;
using UnityEngine;

public class LevelConplete : MonoBehaviour
{
    public float TimeComplete;
    public Slider slider;
    public GameObject CompliteDung;
    public GameObject CompliteDungPanel;
    public GameObject WinSound;
    public GameObject Music;
    public AudioMixerGroup EnemyMixer;
    public int SoundOtUbrade;
    // Start is called before the first frame update
    void Start()
    {
        SoundOtUbrade = PlayerPrefs.GetInt("Sound");
        CompliteDungPanel.SetActive(false);
        CompliteDung.SetActive(false);
        slider.value = TimeComplete;
        // Each setting from 0 to 10 maps to a fixed value; for example, 7 gives 10 and 0 gives
        // -80. A missing key reads as 0, and any value outside 0 to 10 leaves the mixer untouched.
        if (SoundOtUbrade == 5)
        {
            EnemyMixer.audioMixer.SetFloat("MyExposedParam", 0);
        }
        if (SoundOtUbrade == 10)
        {
            EnemyMixer.audioMixer.SetFloat("MyExposedParam", 20);
        }
        if (SoundOtUbrade == 9)
        {
            EnemyMixer.audioMixer.SetFloat("MyExposedParam", 17);
        }
        if (SoundOtUbrade == 8)
        {
            EnemyMixer.audioMixer.SetFloat("MyExposedParam", 15);
        }
        if (SoundOtUbrade == 7)
        {
            EnemyMixer.audioMixer.SetFloat("MyExposedParam", 10);
        }
        if (SoundOtUbrade == 6)
        {
            EnemyMixer.audioMixer.SetFloat("MyExposedParam", 5);
        }
        if (SoundOtUbrade == 4)
        {
            EnemyMixer.audioMixer.SetFloat("MyExposedParam", -10);
        }
        if (SoundOtUbrade == 3)
        {
            EnemyMixer.audioMixer.SetFloat("MyExposedParam", -30);
        }
        if (SoundOtUbrade == 2)
        {
            EnemyMixer.audioMixer.SetFloat("MyExposedParam", -60);
        }
        if (SoundOtUbrade == 1)
        {
            EnemyMixer.audioMixer.SetFloat("MyExposedParam", -70);
        }  
        if (SoundOtUbrade == 0)
        {
            EnemyMixer.audioMixer.SetFloat("MyExposedParam", -80);
        }
    }

    // Update is called once per frame
    void Update()
    {
        TimeComplete -= Time.deltaTime;
        slider.value = Mathf.Round(TimeComplete);
        // Nothing stops the countdown, so once TimeComplete reaches zero this block repeats every
        // frame with the same result.
        if (TimeComplete <= 0)
        {
            EnemyMixer.audioMixer.SetFloat("MyExposedParam", -80);
            WinSound.SetActive(true);
            Music.SetActive(false);
            CompliteDungPanel.SetActive(true);
            CompliteDung.SetActive(true);

        }

    }
}
