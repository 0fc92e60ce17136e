using UnityEngine;

/// <summary>
/// The up/down arrows tilt the maze around X, using the same ±128 degree limit as the bottom
/// layer.
/// </summary>
public class BallMazeTopLayer : MonoBehaviour  {
    private float rotation;
    private float speed = 4f;
    private float minRotation = -128;
    private float maxRotation = 128;

    private void Update()
    {
        int direction = 0;
        if (Input.GetKey(KeyCode.UpArrow)) {
            direction = -1;
        } else if (Input.GetKey(KeyCode.DownArrow)) {
            direction = 1;
        }

        if (direction == 0) {
            return;
        }

        // Moving back toward zero is always allowed. Going further is blocked once past a limit.
        if (direction == -1 && rotation > minRotation || direction == 1 && rotation < maxRotation) {
            float changeAmount = direction * speed;
            transform.Rotate(Vector3.right * changeAmount * speed * Time.deltaTime);
            rotation += changeAmount * speed * Time.deltaTime;
        }
    }
}
