/*
 * The final gate. Interacting rotates every gate object 90 degrees about the up axis, relative to
 * the first gate's pose. It also plays a sound and music track 99, fades the camera, locks the
 * player and loads the Credits scene after four seconds. The interaction is one-shot because
 * interactive is cleared.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Gate : InteractiveObject
{
    public CharacterController player;
    public GameObject[] gates;
    public MusicManager musicManager;
    
    private MainCamera mainCamera;
    private Quaternion targetRotation;
    private bool rotating;
    private float openSpeed = 20.0f;

    public override void Awake()
    {
        base.Awake();
        // The main camera's MainCamera component is cached here for the fade in Interact.
        mainCamera = Camera.main.GetComponent<MainCamera>();
    }

    void Update()
    {
        if (rotating)
        {
            for (int i = 0; i < gates.Length; i++)
            {
                // Every gate turns toward the one target computed from gates[0], so all of them
                // head for the same world rotation.
                gates[i].transform.rotation = Quaternion.RotateTowards(gates[i].transform.rotation, targetRotation, openSpeed * Time.deltaTime);

                // Only the yaw component decides that the turn is done, and a match on any gate
                // clears rotating.
                if (gates[i].transform.rotation.eulerAngles.y == targetRotation.eulerAngles.y)
                {
                    Debug.Log("Rotation complete at " + gates[i].transform.rotation.y);
                    rotating = false;
                }
            }
        }
    }

    public override bool Interact()
    {
        if (!base.Interact())
        {
            return false;
        }

        Open();
        // Interaction is cleared right after Open, so the swing cannot be restarted by another
        // interaction.
        interactive = false;

        if (audioSource != null)
        {
            audioSource.Play();
        }

        musicManager.PlayByIndex(99);
        FadeToCredits(4f);
        mainCamera.FadeOut();

        return true;
    }

    public void Open()
    {
        Debug.Log("Starting rotation at " + gates[0].transform.rotation.y);
        // At openSpeed 20, the 90-degree turn takes 4.5 seconds.
        targetRotation = gates[0].transform.rotation * Quaternion.AngleAxis(90, Vector3.up);
        rotating = true;
    }

    public void FadeToCredits(float delay)
    {
        // Movement is locked before the delay, so the player stays put while the screen fades.
        player.LockMovement();
        StartCoroutine(HandleFadeToCredits(delay));
    }

    private IEnumerator HandleFadeToCredits(float delay)
    {
        yield return new WaitForSeconds(delay);
        // The scene change runs in a coroutine on this component, after the given delay.
        Application.LoadLevel("Credits");
    }
}
