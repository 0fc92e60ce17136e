/*
 * Turns raw mouse motion into smoothed look angles. Pitch goes on this camera's local rotation and
 * is clamped between minY and maxY, while yaw goes on the parent character. Nothing turns while
 * MainCamera reports the position as locked.
 */
using UnityEngine;

public class CameraMouseLook : MonoBehaviour
{
    public float minY;
    public float maxY;

    private float sensitivity = 2.5f;
    private float smoothing = 2f;
    private MainCamera mouseCamera;
    private Vector2 mouseLook;
    private Vector2 smoothV;
    private GameObject character;

    private void Awake()
    {
        mouseCamera = GetComponent<MainCamera>();
        // The camera must be a child of the character, because the parent is the object that yaws.
        character = transform.parent.gameObject;
    }

    private void Start()
    {
        // Freezing physics rotation stops the Rigidbody from overriding the yaw set in Update.
        character.GetComponent<Rigidbody>().freezeRotation = true;
    }

    private void Update()
    {
        if (mouseCamera.IsPositionLocked()) {
            return;
        }

        Vector2 mouseDir = new Vector2(Input.GetAxisRaw("Mouse X"), Input.GetAxisRaw("Mouse Y"));
        mouseDir = Vector2.Scale(mouseDir, new Vector2(sensitivity * smoothing, sensitivity * smoothing));
        // With smoothing 2, smoothV moves halfway to the scaled input each frame. An input of 1
        // scales to 5 and takes smoothV from 0 to 2.5, then to 3.75.
        smoothV.x = Mathf.Lerp(smoothV.x, mouseDir.x, 1f / smoothing);
        smoothV.y = Mathf.Lerp(smoothV.y, mouseDir.y, 1f / smoothing);
        mouseLook += smoothV;
        // Only pitch is clamped, and yaw keeps adding up without bound.
        mouseLook = new Vector2(mouseLook.x, Mathf.Clamp(mouseLook.y, minY, maxY));
        transform.localRotation = Quaternion.AngleAxis(-mouseLook.y, Vector3.right);
        character.transform.localRotation = Quaternion.AngleAxis(mouseLook.x, character.transform.up);
    }
}
