/*
 * Spins a UI crystal, optionally pins it near a screen edge at start, and hides it after
 * timeOnScreen seconds; PlayAudio plays its sound on request.
 */
using UnityEngine;

public class UICrystal : MonoBehaviour {
    public Camera uiCamera;
    public float xOffset;
    public float timeOnScreen = 2f;

    float visibleDelta;
    AudioSource audioSource;
    float rotateSpeed = 50f;

    void Awake() {
        audioSource = GetComponent<AudioSource>();
    }

    void Start() {
        if(xOffset != 0f) {
            // A negative offset counts from the right edge: with a width of 1920, -100 gives x
            // 1820, while zero skips this block.
            float x = xOffset < 0f ? Screen.width + xOffset : xOffset;
            Vector3 point = uiCamera.ScreenToWorldPoint(new Vector3(x, 0f, 0f));

            gameObject.transform.position = new Vector3(point.x, gameObject.transform.position.y, gameObject.transform.position.z);
        }
    }

    void Update() {
        transform.Rotate(0f, rotateSpeed * Time.deltaTime, 0f);
        visibleDelta += Time.deltaTime;
        if(visibleDelta >= timeOnScreen) {
            Hide();
            // Resetting lets the next activation show for the full time, since Update does not run
            // while inactive.
            visibleDelta = 0f;
        }
    }

    public void PlayAudio() {
        if(audioSource != null) {
            audioSource.Play();
        }
    }

    public void Hide() {
        gameObject.SetActive(false);
    }
}
