/*
 * Keeps a tagged AudioSource's volume in step with a tagged Slider and stores it in PlayerPrefs.
 * Awake applies the saved volume, or stores a default of 0.5 when none exists. After that,
 * LateUpdate searches for the slider every frame, so a slider in a newly loaded scene is picked
 * up.
 */
using UnityEngine;
using UnityEngine.UI;

public class VolumeValue : MonoBehaviour
{
    [Header("Components")]
    [SerializeField] private AudioSource audioSource;
    [SerializeField] private Slider slider;

    [Header("Keys")]
    [SerializeField] private string saveVolumeKey;

    [Header("Tags")] 
    [SerializeField] private string sliderTag;
    [SerializeField] private string audioTag;

    [Header("Parameters")]
    [SerializeField] private float volume;

    private void Awake()
    {
        GameObject audioObject = GameObject.FindWithTag(audioTag);

        if (audioObject != null)
        {
            audioSource = audioObject.GetComponent<AudioSource>();
        }

        if (PlayerPrefs.HasKey(saveVolumeKey))
        {
            volume = PlayerPrefs.GetFloat(saveVolumeKey);
            audioSource.volume = volume;

            GameObject sliderObject = GameObject.FindWithTag(sliderTag);

            if (sliderObject != null)
            {
                slider = sliderObject.GetComponent<Slider>();
                slider.value = volume;
            }
        }
        else
        {
            volume = 0.5f;
            PlayerPrefs.SetFloat(saveVolumeKey, volume);
            audioSource.volume = volume;
        }
    }

    // Update is called once per frame
    void LateUpdate()
    {
        GameObject sliderObject = GameObject.FindWithTag(sliderTag);

        if (sliderObject != null)
        {
            slider = sliderObject.GetComponent<Slider>();
            volume = slider.value;

            // Writing only on change avoids a PlayerPrefs write every frame; for example, moving
            // the slider from 0.5 to 0.7 writes once and then stays quiet.
            if (audioSource.volume != volume)
            {
                PlayerPrefs.SetFloat(saveVolumeKey, volume);
                audioSource.volume = volume;
            }
        }
    }
}
