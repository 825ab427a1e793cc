/*
 * Plays sounds loaded by name from Resources/Sounds, cycling through every AudioSource on this
 * object so that up to that many sounds can overlap before the oldest is reused.
 */
using UnityEngine;

public class GameSound : MonoBehaviour
{
    static GameSound instance;
    AudioSource[] audioSource;

    static int totalAudios;
    static int curentIndex;

    public GameSound()
    {
    }

    public void Awake()
    {
        instance = this;
        audioSource = GetComponents<AudioSource>();
        totalAudios = audioSource.Length;
    }

    //播放声音
    public static void Play(string name)
    {
        instance.audioSource[curentIndex].clip = LoadMusic(name);
        instance.audioSource[curentIndex].Play();

        // With 3 sources the index runs 0, 1, 2, 0, and so on.
        curentIndex++;
        if (curentIndex > totalAudios-1)
        {
            curentIndex = 0;
        }
    }

    static AudioClip LoadMusic(string path)
    {
        AudioClip aclip = Resources.Load <AudioClip>("Sounds/" + path);
        return aclip;
    }
}
