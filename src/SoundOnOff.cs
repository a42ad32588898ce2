/*
 * Shows and toggles the sound setting, stored as the "Sound" PlayerPrefs string, by swapping this
 * Image's sprite to match. Awake sets "On" once, guarded by a stored flag.
 */
using UnityEngine;
using UnityEngine.UI;


public class SoundOnOff : MonoBehaviour
{
    public Sprite onTexture;
    public Sprite OffTexture;

    void Awake()
    {
        FirstTimeSoundOn();
        CheckSound();
    }

    void FirstTimeSoundOn()
    {

        // GetInt returns 0 for a missing key, so the first run stores "On" and sets the flag to 1.
        if (PlayerPrefs.GetInt("OneTimeSoundCheck") == 0)
        {
            Debug.Log("SoundOn");
            PlayerPrefs.SetString("Sound", "On");
            PlayerPrefs.SetInt("OneTimeSoundCheck", 1);
        }
    }

    void CheckSound()
    {
        if (PlayerPrefs.GetString("Sound") != "On")
        {
            transform.GetComponent<Image>().sprite = OffTexture;
        }
        else
        {
            transform.GetComponent<Image>().sprite = onTexture;
        }        
    }

    public void SwitchSound()
    {
        // Any stored value other than "On", including no value, is treated as off and flips to on.
        if (PlayerPrefs.GetString("Sound") != "On")
        {
            transform.GetComponent<Image>().sprite = onTexture;
            Debug.Log("On");
            PlayerPrefs.SetString("Sound", "On");
        }
        else
        {
            transform.GetComponent<Image>().sprite = OffTexture;
            PlayerPrefs.SetString("Sound", "Off");
            Debug.Log("Off");
        }

        
    }
}
