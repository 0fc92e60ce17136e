/*
 * Swings a door 160 degrees about its local forward axis when opened, turning a little each frame
 * until it reaches the target.
 */
using UnityEngine;

public class PuzzleDoorObject : MonoBehaviour {
    Quaternion targetRotation;
    bool rotating;
    AudioSource audioSource;
    float openSpeed = 80f;

    void Awake() {
        audioSource = GetComponent<AudioSource>();
    }

    public void Open() {
        Debug.Log("Starting rotation at " + transform.rotation.y);
        // Vector3.back * -1 is the forward axis, and multiplying on the right applies the turn in
        // the door's own space.
        targetRotation = transform.rotation * Quaternion.AngleAxis(160f, Vector3.back * -1);        
        rotating = true;
        if(audioSource != null) {
            audioSource.Play();
        }
    }

    void Update() {
        if(rotating) {
            // At 80 degrees per second the 160-degree swing takes about two seconds.
            transform.rotation = Quaternion.RotateTowards(transform.rotation, targetRotation, openSpeed * Time.deltaTime);

            if(transform.rotation.eulerAngles == targetRotation.eulerAngles) {
                Debug.Log("Rotation complete at " + transform.rotation.y);
                rotating = false;
            }
        }
    }
}
