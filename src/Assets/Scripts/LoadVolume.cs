/*
 * Restores the saved volume into a tagged AudioSource and Slider, and keeps one instance alive
 * across scene loads. Awake finds the tagged objects and applies the PlayerPrefs value. Start then
 * pushes the static currentVolume to any VolumeValue's AudioSource. It destroys itself if another
 * LoadVolume exists, and otherwise reapplies the saved value. All instances share the static
 * currentVolume.
 */
using UnityEngine;
using UnityEngine.UI;

public class LoadVolume : MonoBehaviour
{
    [Header("Components")]
    [SerializeField] private AudioSource audioSource;
    [SerializeField] private Slider slider;

    [Header("Keys")]
    [SerializeField] private string savedVolumeKey; 

    [Header("Tags")] 
    [SerializeField] private string sliderTag;
    [SerializeField] private string audioTag;

    public static float currentVolume { get; private set; }

    // Start is called before the first frame update
    private void Start()
    {
        VolumeValue existingVolumeValue = FindObjectOfType<VolumeValue>();

        if (existingVolumeValue != null)
        {
            existingVolumeValue.GetComponent<AudioSource>().volume = currentVolume;
        }

        // The duplicate check runs after the VolumeValue update, so even an instance that is about
        // to be destroyed still pushes currentVolume.
        if (FindObjectsOfType<LoadVolume>().Length > 1)
        {
            Destroy(gameObject);
            return;
        }

        DontDestroyOnLoad(gameObject);
        audioSource = GameObject.FindGameObjectWithTag(audioTag).GetComponent<AudioSource>();
        slider = GameObject.FindGameObjectWithTag(sliderTag).GetComponent<Slider>();

        // A missing key falls back to 0.5.
        currentVolume = PlayerPrefs.GetFloat(savedVolumeKey, 0.5f);
        slider.value = currentVolume;
        audioSource.volume = currentVolume;
    }

    private void Awake()
    {
        GameObject audioObject = GameObject.FindWithTag(audioTag);

        if (audioObject != null)
        {
            audioSource = audioObject.GetComponent<AudioSource>();
        }

        GameObject sliderObject = GameObject.FindWithTag(sliderTag);

        if (sliderObject != null)
        {
            slider = sliderObject.GetComponent<Slider>();

            currentVolume = PlayerPrefs.GetFloat(savedVolumeKey, 0.5f);
            slider.value = currentVolume;
            audioSource.volume = currentVolume;
        }
        else
        {
            Debug.LogError("Slider not found!");
        }
    }
}
