/*
 * Plays spark particles and an optional sound on Trigger, then stops both once timeSparking
 * seconds have passed.
 */
using UnityEngine;

public class OldSparky : TriggerableObject {
    public ParticleSystem sparkParticles;
    public float timeSparking;

    bool sparking;
    float sparkDelta;

    void Awake() {
        audioSource = GetComponent<AudioSource>();
    }

    void Update() {
        if(sparking) {
            sparkDelta += Time.deltaTime;
            // Time is added before the check, so a timeSparking of zero stops on the first Update.
            if(sparkDelta >= timeSparking) {
                Stop();
            }
        }
    }

    public override void Trigger() {
        // Triggering again while sparking restarts the timer.
        sparking = true;
        sparkDelta = 0f;
        sparkParticles.Play();
        if(audioSource != null) {
            audioSource.Play();
        }
    }

    void Stop() {
        sparking = false;
        sparkParticles.Stop();
        if(audioSource != null) {
            audioSource.Stop();
        }
    }
}
