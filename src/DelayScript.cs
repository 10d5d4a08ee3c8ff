using UnityEngine;

/// <summary>
/// Enables the AudioSource after Delay seconds, which delays when the song starts.
/// </summary>
public class DelayScript : MonoBehaviour
{
    public float Delay;
    AudioSource audioSource;

    void Start()
    {
        // Get the AudioSource component
        audioSource = GetComponent<AudioSource>();

        // Delay the script execution
        Invoke("DelayedAction", Delay);
    }

    void DelayedAction()
    {
        audioSource.enabled = true;
    }
}
