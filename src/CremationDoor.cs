/*
 * Runs a cremation cycle for a door set off from elsewhere. Trigger lowers the door 0.75 below its
 * current position with the flames active. On arrival, Update hides hideOnClose, shows showOnClose
 * and sends the door back up to the position captured in Awake. Starting that return turns the
 * flames off and shows showOnOpen. The closing flag marks the lowering leg, so only that leg runs
 * the swap and the return.
 */
using UnityEngine;

public class CremationDoor : TriggerableObject
{
    public GameObject[] hideOnClose;
    public GameObject[] showOnClose;
    public GameObject[] showOnOpen;
    public GameObject[] flameParticles;

    private Vector3 openPosition;
    private Vector3 targetPosition;
    private bool moving;
    private bool closing;
    private float moveSpeed = 0.25f;

    private void Awake()
    {
        // This starting position is the target of every return leg.
        openPosition = transform.position;
    }

    void Update()
    {
        if (moving)
        {
            transform.position = Vector3.MoveTowards(transform.position, targetPosition, moveSpeed * Time.deltaTime);
            float distance = Vector3.Distance(transform.position, targetPosition);

            // The 0.01 tolerance ends a leg slightly short of the exact target.
            if (distance <= 0.01)
            {
                Debug.Log("Cremation door movement complete.");
                moving = false;

                if (closing)
                {
                    // The swap happens while the door is fully down, before it starts rising.
                    HandleClosed();
                    closing = false;
                    Open();
                }
            }
        }
    }

    public override void Trigger()
    {
        Debug.Log("Triggered Cremation Door.");
        Close();
    }

    private void Open()
    {
        targetPosition = openPosition;
        // Open runs at the end of a close, so the flames started in Close are stopped as the door
        // rises.
        moving = true;

        for (int i = 0; i < flameParticles.Length; i++)
        {
            flameParticles[i].SetActive(false);
        }

        for (int i = 0; i < showOnOpen.Length; i++)
        {
            showOnOpen[i].SetActive(true);
        }
    }

    private void Close()
    {
        // The offset is taken from the current position, so a Trigger during a move lowers the
        // door 0.75 below wherever it is at that moment.
        targetPosition = new Vector3(transform.position.x, transform.position.y - 0.75f, transform.position.z);
        closing = true;
        moving = true;

        for (int i = 0; i < flameParticles.Length; i++)
        {
            flameParticles[i].SetActive(true);
        }
    }

    private void HandleClosed()
    {
        for (int i = 0; i < hideOnClose.Length; i++)
        {
            hideOnClose[i].SetActive(false);
        }

        for (int i = 0; i < showOnClose.Length; i++)
        {
            showOnClose[i].SetActive(true);
        }
    }
}
