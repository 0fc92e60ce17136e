/*
 * A pressable button. Interact drives the button mesh 0.01 along both -X and -Y, and when it
 * arrives Update sends it back to the position recorded in Awake. The closing flag separates the
 * press leg from the return leg, and moving refuses new presses until both legs finish.
 */
using UnityEngine;

public class ButtonObject : InteractiveObject
{
    public GameObject button;

    private Vector3 openPosition;
    private Vector3 targetPosition;
    private bool moving;
    private bool closing;
    private float moveSpeed = 0.1f;

    public override void Awake()
    {
        base.Awake();
        // The rest position is captured once, and every return leg goes back to it.
        openPosition = button.transform.position;
    }

    void Update()
    {
        if (moving)
        {
            button.transform.position = Vector3.MoveTowards(button.transform.position, targetPosition, moveSpeed * Time.deltaTime);
            float distance = Vector3.Distance(button.transform.position, targetPosition);

            // Arrival is detected with a 0.0001 tolerance, well under the press depth.
            if (distance <= 0.0001)
            {
                moving = false;

                // Only the press leg chains into the return; the return leg ends the cycle.
                if (closing)
                {
                    closing = false;
                    Open();
                }
            }
        }
    }

    public override bool Interact()
    {
        // Refusing while moving keeps a press from starting mid-travel, which would shift the
        // press target off the rest position.
        if (!base.Interact() || moving)
        {
            return false;
        }

        Debug.Log("Pushed button: " + name);
        Close();
        
        if (audioSource != null)
        {
            audioSource.Play();
        }

        return true;
    }

    private void Open()
    {
        targetPosition = openPosition;
        moving = true;
    }

    private void Close()
    {
        // The diagonal is about 0.0141 long, so at 0.1 units per second each leg takes roughly
        // 0.14 seconds.
        targetPosition = new Vector3(button.transform.position.x - 0.01f, button.transform.position.y - 0.01f, button.transform.position.z);
        closing = true;
        moving = true;
    }
}
