/*
 * Backs the options menu: it quits the application, sets and saves the volume, and resets it to a
 * default.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using TMPro;

public class MenuControl : MonoBehaviour
{
    [Header("Volume setting")]
    [SerializeField] private Text volumeTextValue = null;
    [SerializeField] private Slider volumeSlider = null;
    [SerializeField] private float defaultVolume = 1.0f;

    public void ExitButton()
    {
        Application.Quit();
    }
    /// <summary>
    /// Master, BGM and SFX all write the same global AudioListener.volume and the same label, so
    /// the last slider moved sets the level for everything; a value of 0.46 shows as 0.5.
    /// </summary>
    public void SetVolumeMaster(float volume)
    {
        AudioListener.volume = volume;
        volumeTextValue.text = volume.ToString("0.0");
    }

    public void SetVolumeBGM(float volume)
    {
        AudioListener.volume = volume;
        volumeTextValue.text = volume.ToString("0.0");
    }

    public void SetVolumeSFX(float volume)
    {
        AudioListener.volume = volume;
        volumeTextValue.text = volume.ToString("0.0");
    }

    public void VolumeApply()
    {
        // All three keys store the same global volume.
        PlayerPrefs.SetFloat("masterVolume",AudioListener.volume);
        PlayerPrefs.SetFloat("BGM", AudioListener.volume);
        PlayerPrefs.SetFloat("SFX", AudioListener.volume);
    }

    public void ResetButton(string MenuType)
    {
        // Any menu type other than Audio leaves everything unchanged.
        if (MenuType == "Audio")
        {
            AudioListener.volume = defaultVolume;
            volumeSlider.value = defaultVolume;
            volumeTextValue.text = defaultVolume.ToString("0.0");
            VolumeApply();
        }
    }


}
