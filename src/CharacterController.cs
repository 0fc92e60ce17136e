/*
 * Moves the player with WASD in FixedUpdate, and Left Shift gives 1.25 times the speed. Trigger
 * contacts are passed on to Trigger components. LockMovement and UnlockMovement also hide or show
 * the crosshair through the child CameraMouseInteract. Teleport locks movement and waits the delay
 * in a coroutine. It then moves the player, unlocks movement and fades the screen back in through
 * MainCamera.
 */
using UnityEngine;
using System.Collections;

public class CharacterController : MonoBehaviour
{
    private bool movementLocked;
    private CameraMouseInteract mouseInteract;
    private MainCamera mainCamera;

    private float speed = 2.5f;

    private void Start()
    {
        // Locks the system cursor to the window so mouse look can use raw motion.
        Cursor.lockState = CursorLockMode.Locked;
        mouseInteract = GetComponentInChildren<CameraMouseInteract>();
        mainCamera = Camera.main.GetComponent<MainCamera>();
    }

    private void FixedUpdate()
    {
        if (movementLocked) {
            return;
        }

        // Clearing the physics velocity every step stops collisions and forces from moving the
        // player. Movement comes only from Translate below.
        GetComponent<Rigidbody>().velocity = Vector3.zero;

        // The running speed is 2.5 × 1.25 = 3.125 units per second.
        float finalSpeed = Input.GetKey(KeyCode.LeftShift) ? speed * 1.25f : speed;
        int xDir = 0;
        int yDir = 0;
        if (Input.GetKey(KeyCode.A)) {
            // A wins over D, and W wins over S, when both are held.
            xDir = -1;
        } else if(Input.GetKey(KeyCode.D)) {
            xDir = 1;
        }
        if (Input.GetKey(KeyCode.W)) {
            yDir = 1;
        } else if (Input.GetKey(KeyCode.S)) {
            yDir = -1;
        }

        float deltaY = yDir * finalSpeed;
        float deltaX = xDir * finalSpeed;
        deltaY *= Time.deltaTime;
        deltaX *= Time.deltaTime;

        // Translate works in local space, so W moves along the facing that CameraMouseLook yaws.
        transform.Translate(deltaX, 0, deltaY);
    }

    public void OnTriggerEnter(Collider collider)
    {
        Debug.Log("Player entered trigger.");
        // Only colliders that carry a Trigger component react, and the player's game object is
        // passed to Activate.
        Trigger trigger = collider.gameObject.GetComponent<Trigger>();
        if (trigger != null) {
            trigger.Activate(gameObject);
        }
    }

    public void LockMovement()
    {
        movementLocked = true;
        mouseInteract.DisableInteraction();
    }

    public void UnlockMovement()
    {
        movementLocked = false;
        mouseInteract.EnableInteraction();
    }

    public void Teleport(Vector3 position, float delay)
    {
        LockMovement();
        StartCoroutine(HandleTeleport(position, delay));
    }

    IEnumerator HandleTeleport(Vector3 position, float delay)
    {
        // Movement and interaction stay locked for the whole delay.
        yield return new WaitForSeconds(delay);
        transform.position = position;
        UnlockMovement();
        mainCamera.FadeIn();
    }
}
