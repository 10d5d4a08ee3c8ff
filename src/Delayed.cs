/*
 * Pauses the game and waits three and a half real seconds while a countdown is shown. It then
 * hides the countdown, resumes time and starts every audio source in the scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Delayed : MonoBehaviour
{

    public GameObject countDown;

    public GameObject Delay;

    public void DelayTime()
    {
        StartCoroutine(StartDelay());
    }

    private IEnumerator StartDelay()
    {
        Time.timeScale = 0f;

        // Real time is used because scaled time stands still while timeScale is 0.
        float startTime = Time.realtimeSinceStartup + 3.5f; // Calculate start time after 3.5 seconds

        while (Time.realtimeSinceStartup < startTime)
        {
            yield return null;
        }

        countDown.SetActive(false);
        Time.timeScale = 1f;

        // Find and play all audio sources
        AudioSource[] audioSources = FindObjectsOfType<AudioSource>();
        foreach (AudioSource audioSource in audioSources)
        {
            audioSource.Play();
        }

    }
}
