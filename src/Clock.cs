/*
 * Collects the weight positions in the order they are clicked and compares them with correctOrder.
 * ClockDoor turns the weights on through ActivateWeights, and each click on a weight calls
 * AddPosition. On a match the entry is cleared and the outside object is enabled. The screen then
 * fades out, and the player is teleported after 4 seconds, when HandleTeleport fades it back in.
 */
using UnityEngine;

public class Clock : MonoBehaviour
{
    public CharacterController player;
    public ClockWeight[] weights;
    public AudioSource audioSource;
    public string correctOrder;
    public GameObject outside;

    private string enteredOrder;
    private MainCamera mainCamera;

    private void Start()
    {
        mainCamera = Camera.main.GetComponent<MainCamera>();
        Reset();
    }

    public void ActivateWeights()
    {
        for (int i = 0; i < weights.Length; ++i) {
            weights[i].interactive = true;
        }
    }

    public void AddPosition(string position)
    {
        // Position "1" starts the entry over, so a wrong attempt is cleared by clicking weight 1
        // again.
        if (position == "1") {
            enteredOrder = string.Empty;
        }
        
        enteredOrder += position;
        Debug.Log("Entered order is now: " + enteredOrder);
        if (enteredOrder == correctOrder) {
            Debug.Log("Correct order entered!");
            Reset();
            Activate();
        }
    }

    public void Reset()
    {
        enteredOrder = string.Empty;
    }

    private void Activate()
    {
        outside.SetActive(true);
        // The player goes to a fixed world position, and the 4-second delay leaves time for the
        // fade-out before the move.
        player.Teleport(new Vector3(173.7f,0.88f,40), 4);
        mainCamera.FadeOut();
        if (audioSource != null) {
            audioSource.Play();
        }
    }
}
