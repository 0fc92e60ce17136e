/*
 * Runs a timed flame effect: Trigger starts the sound and every flame, Update counts elapsed time,
 * and after flameDuration the flames stop and the completion objects swap visibility.
 */
using UnityEngine;

public class CremationFlamers : TriggerableObject {
    public GameObject[] hideOnCompletion;
    public GameObject[] showOnCompletion;
    public CremationFlames[] flames;
    /// <summary>
    /// Seconds the flames burn before the completion swap.
    /// </summary>
    float flameDuration = 1f;

    bool flaming;
    float tDelta;

    void Awake() {
        audioSource = GetComponent<AudioSource>();
    }

    void Update() {
        if(flaming) {
            // The check runs before this frame's time is added, so the swap happens on the first
            // frame after tDelta reaches the duration.
            if(tDelta >= flameDuration) {
                StopFlames();
                for(int i = 0; i < hideOnCompletion.Length; i++) {
                    hideOnCompletion[i].SetActive(false);
                }
                for(int i = 0; i < showOnCompletion.Length; i++) {
                    showOnCompletion[i].SetActive(true);
                }
            }
            tDelta += Time.deltaTime;
        }
    }

    public override void Trigger() {
        Debug.Log("Triggered cremation flamers.");
        StartFlames();
    }

    void StartFlames() {
        // A trigger during flaming restarts the full duration.
        tDelta = 0f;
        flaming = true;
        audioSource.Play();
        for(int i = 0; i < flames.Length; i++) {
            flames[i].StartFlames();
        }
    }

    void StopFlames() {
        flaming = false;
        for(int i = 0; i < flames.Length; i++) {
            flames[i].StopFlames();
        }
    }
}
