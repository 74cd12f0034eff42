/*
 * Mixes layered music tracks by volume. At start only the original source is audible and the five
 * extra layers sit at zero. Public wrappers start the static fade coroutines on this behaviour,
 * each with a fade time of 0.15, so a layer can be brought in or the original taken out.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MusicManager : MonoBehaviour
{

    public AudioSource original;
    public AudioSource mochila;
    public AudioSource auriculares;
    public AudioSource ukeleles;
    public AudioSource vinilos;
    public AudioSource yo;

    // Start is called before the first frame update
    void Start()
    {
        setInitialMusicVolume();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void setInitialMusicVolume()
    {
        setVolumeSource(original, 1);
        setVolumeSource(mochila, 0);
        setVolumeSource(auriculares, 0);
        setVolumeSource(ukeleles, 0);
        setVolumeSource(vinilos, 0);
        setVolumeSource(yo, 0);
    }

    public void setVolumeSource(AudioSource source, float level)
    {
        source.volume = level;
    }

    public static IEnumerator FadeOut(AudioSource audioSource, float FadeTime)
    {
        // Volume changes by 0.2 times the frame time divided by FadeTime, so at 0.15 the rate is
        // about 1.33 per second and a fade from 1 to 0 takes about 0.75 seconds.
        float volumeStep = 0.2f;

        while (audioSource.volume > 0f)
        {
            audioSource.volume -= volumeStep * Time.deltaTime / FadeTime;

            yield return null;
        }

        // Snaps to exactly zero, because the last step can overshoot below it; a source already at
        // zero skips the loop.
        audioSource.volume = 0f;
    }

    public static IEnumerator FadeIn(AudioSource audioSource, float FadeTime)
    {
        float volumeStep = 0.2f;
        // Always restarts from silence, so fading in a layer that is already playing loud drops it
        // to zero first.
        audioSource.volume = 0;

        while (audioSource.volume < 1f)
        {
            audioSource.volume += volumeStep * Time.deltaTime / FadeTime;

            yield return null;
        }

        audioSource.volume = 1f;
    }

    public void fadeInMochila()
    {
        StartCoroutine(FadeIn(mochila, 0.15f));
    }
    public void fadeOutMochila()
    {
        StartCoroutine(FadeOut(mochila, 0.15f));
    }

    public void fadeInAuriculares()
    {
        StartCoroutine(FadeIn(auriculares, 0.15f));
    }
    public void fadeOutAuriculares()
    {
        StartCoroutine(FadeOut(auriculares, 0.15f));
    }

    public void fadeInUkeleles()
    {
        StartCoroutine(FadeIn(ukeleles, 0.15f));
    }
    public void fadeOutUkeleles()
    {
        StartCoroutine(FadeOut(ukeleles, 0.15f));
    }

    public void fadeInVinilos()
    {
        StartCoroutine(FadeIn(vinilos, 0.15f));
    }
    public void fadeOutVinilos()
    {
        StartCoroutine(FadeOut(vinilos, 0.15f));
    }

    public void fadeInYo()
    {
        StartCoroutine(FadeIn(yo, 0.15f));
    }
    public void fadeOutYo()
    {
        StartCoroutine(FadeOut(yo, 0.15f));
    }
    public void fadeOutOriginal()
    {
        StartCoroutine(FadeOut(original, 0.15f));
    }
}
