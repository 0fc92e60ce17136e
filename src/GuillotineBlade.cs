/*
 * When triggered, drops a blade 3.1 units at 6 units per second. The AudioSource's assigned clip
 * plays during the fall and is switched to impactAudioClip at full volume on arrival.
 */
using UnityEngine;

public class GuillotineBlade : TriggerableObject
{
    public AudioClip impactAudioClip;

    private Vector3 targetPosition;
    private bool moving;
    private float moveSpeed = 6.0f;

    private void Awake() 
    {
        targetPosition = new Vector3(transform.position.x, transform.position.y - 3.10f, transform.position.z);   
        // TriggerableObject does not assign audioSource, so it is fetched here; without one, every
        // sound step is skipped.
        audioSource = GetComponent<AudioSource>();

    }

    void Update()
    {
        if (moving)
        {
            // The drop takes about 0.52 seconds.
            transform.position = Vector3.MoveTowards(transform.position, targetPosition, moveSpeed * Time.deltaTime);

            if (transform.position == targetPosition)
            {
                Debug.Log("Lowering blade movement complete.");
                moving = false;

                if (audioSource != null)
                {
                    // The falling sound is stopped and its clip replaced, so any later Play on
                    // this source plays the impact clip.
                    audioSource.Stop();
                    audioSource.clip = impactAudioClip;
                    audioSource.volume = 1.0f;
                    audioSource.Play();
                }
            }
        }
    }

    public override void Trigger()
    {
        Debug.Log("Triggered lowering blade.");
        
        if (audioSource != null)
        {
            audioSource.Play();
        }

        moving = true;
    }
}
