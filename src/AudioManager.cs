/*
 * Keeps one audio object that survives scene loads, gives each entry in sounds its own AudioSource
 * at startup, and plays or stops those sources by name. Other scripts reach it through the static
 * instance, and the menu music runs as a coroutine that plays an intro and then a loop.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class AudioManager : MonoBehaviour
{
    public Sound[] sounds;
    public static AudioManager instance;
    void Awake()
    {
        // The first instance is kept; any later copy destroys itself and returns before adding
        // sources.
        if (instance == null)
            instance = this;
        else
        {
            Destroy(gameObject);
            return;
        }

        DontDestroyOnLoad(gameObject);

        foreach (Sound s in sounds)
        {
            s.source = gameObject.AddComponent<AudioSource>();
            s.source.clip = s.clip;
            s.source.volume = s.volume;
            s.source.pitch = s.pitch;
            s.source.loop = s.loop;
        }
    }

    public void Play(string name)
    {
        // Finds the sound by a linear search on name, and an unknown name only logs a warning.
        Sound s = System.Array.Find(sounds, sound => sound.name == name);
        if (s == null)
        {
            Debug.LogWarning("Sound: " + name + "not found!");
            return;
        }
        s.source.Play();
    }

    public void MenuMusic()
    {
        StartCoroutine(StartMenuMusic());
    }

    IEnumerator StartMenuMusic()
    {
        Play("ThemeIntro");
        // Waits for the length of the first clip in sounds in real time, so timeScale does not
        // affect it. The loop starts only if the scene at build index 0 is still active.
        yield return new WaitForSecondsRealtime(sounds[0].clip.length);
        if (SceneManager.GetActiveScene().buildIndex == 0)
            Play("ThemeLoop");
    }

    public void StopAudio(string name)
    {
        Sound s = System.Array.Find(sounds, sound => sound.name == name);
        if (s == null)
        {
            Debug.LogWarning("Sound: " + name + "not found!");
            return;
        }
        s.source.Stop();
    }
}
