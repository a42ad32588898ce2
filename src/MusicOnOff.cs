/*
 * Shows and toggles the music setting, stored as the "Music" PlayerPrefs string, by swapping this
 * Image's sprite to match. Awake sets "On" on first run, and every check asks MenuMonster, when an
 * instance exists, to re-check background music.
 */
using UnityEngine;
using UnityEngine.UI;

public class MusicOnOff : MonoBehaviour
{
    public Sprite onTexture;
    public Sprite OffTexture;

    void Awake()
    {
        FirstTimeMusicOn();
        CheckMusic();
    }

    void FirstTimeMusicOn()
    {
        // GetInt returns 0 for a missing key, so this runs only until the flag is stored as 1.
        if (PlayerPrefs.GetInt("OneTimeMusicCheck") == 0)
        {
            Debug.Log("MusicOn");
            PlayerPrefs.SetString("Music", "On");
            PlayerPrefs.SetInt("OneTimeMusicCheck", 1);
        }
    }

    void CheckMusic()
    {
        if (PlayerPrefs.GetString("Music") != "On")
        {
            transform.GetComponent<Image>().sprite = OffTexture;
        }
        else
        {
            transform.GetComponent<Image>().sprite = onTexture;
        }
        
        if (MenuMonster.instance)
        {
            MenuMonster.instance.CheckBgMusic();
        }
    }

    public void SwitchMusic()
    {    
        if (PlayerPrefs.GetString("Music") != "On")
        {
            transform.GetComponent<Image>().sprite = onTexture;
            Debug.Log("On");
            PlayerPrefs.SetString("Music", "On");
        }
        else
        {
            transform.GetComponent<Image>().sprite = OffTexture;
            PlayerPrefs.SetString("Music", "Off");
            Debug.Log("Off");
        }

        // Reapplies the sprite and notifies MenuMonster so the background music follows the new
        // value.
        CheckMusic();
    }
}
