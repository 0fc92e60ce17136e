/*
 * Crossfades music between two child AudioSources. PlayByIndex fades out the active source and
 * switches to the other one. It starts the chosen clip there at minVolume and fades it up to the
 * first source's starting volume. The value 99 means "none" for the current track and for both
 * fade slots, so passing 99 only fades out. StartMiniGame drops the active source to a third of
 * full volume, and EndMiniGame restores it.
 */
using UnityEngine;

public class MusicManager : MonoBehaviour {
    public AudioClip[] music;

    private int currentAudioIndex;
    /// <summary>
    /// Starting at 99 means the first PlayByIndex call with a real index is not skipped.
    /// </summary>
    private int currentIndex = 99;
    /// <summary>
    /// Nothing here assigns minVolume, so it stays 0 and fades run between silence and maxVolume.
    /// </summary>
    private float minVolume;
    private float maxVolume;
    private float miniGameVolume;
    private float fadeRate = 0.05f;
    private float fadeOutDelta;
    private float fadeInDelta;
    private AudioSource[] audioSources;

    private int fadeOutAudioIndex = 99;
    private int fadeInAudioIndex = 99;

    private void Awake()
    {
        audioSources = GetComponentsInChildren<AudioSource>();
        // Needs at least two AudioSources among the children, and the inspector volume of the
        // first one becomes full volume.
        maxVolume = audioSources[0].volume;
        miniGameVolume = maxVolume / 3;
    }

    private void Update()
    {
        if (fadeOutAudioIndex != 99) {
            // The step grows with the time since the fade began, so the fade speeds up. At 60 fps,
            // going from 1 to 0 takes about 0.8 seconds.
            audioSources[fadeOutAudioIndex].volume -= fadeRate * fadeOutDelta;
            if (audioSources[fadeOutAudioIndex].volume <= minVolume) {
                audioSources[fadeOutAudioIndex].volume = minVolume;
                // Reaching the floor clears the slot and the elapsed time, ready for the next
                // fade.
                fadeOutAudioIndex = 99;
                fadeOutDelta = 0.0f;
            }
            fadeOutDelta += Time.deltaTime;
        }

        if (fadeInAudioIndex != 99) {
            audioSources[fadeInAudioIndex].volume += fadeRate * fadeInDelta;
            if (audioSources[fadeInAudioIndex].volume >= maxVolume) {
                audioSources[fadeInAudioIndex].volume = maxVolume;
                fadeInAudioIndex = 99;
                fadeInDelta = 0.0f;
            }
            fadeInDelta += Time.deltaTime;
        }
    }

    public void PlayByIndex(int index)
    {
        if (index == currentIndex) {
            return;
        }
        fadeOutAudioIndex = currentAudioIndex;
        currentIndex = index;
        // This toggles between sources 0 and 1, so only the first two sources are used.
        currentAudioIndex = (currentAudioIndex == 0) ? 1 : 0;

        // Index 99 leaves only the fade-out, which silences the music.
        if (currentIndex != 99) {
            fadeInAudioIndex = currentAudioIndex;
            audioSources[currentAudioIndex].clip = music[index];
            audioSources[currentAudioIndex].volume = minVolume;
            audioSources[currentAudioIndex].Play();
        }
    }

    public void StartMiniGame()
    {
        audioSources[currentAudioIndex].volume = miniGameVolume;
    }

    public void EndMiniGame()
    {
        audioSources[currentAudioIndex].volume = maxVolume;
    }
}
