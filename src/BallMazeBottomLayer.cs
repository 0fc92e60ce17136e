using UnityEngine;

/// <summary>
/// The left/right arrows tilt the maze around Y within ±128 degrees.
/// </summary>
public class BallMazeBottomLayer : MonoBehaviour  {
    private float rotation;
    private float speed = 4f;
    private float minRotation = -128;
    private float maxRotation = 128;

    private void Update()
    {
        int direction = 0;
        if (Input.GetKey(KeyCode.LeftArrow)) {
            direction = 1;
        } else if (Input.GetKey(KeyCode.RightArrow)) {
            direction = -1;
        }

        if (direction == 0) {
            return;
        }

        // The limit is checked before the step, so the tilt can end one frame's step past ±128.
        if (direction == -1 && rotation > minRotation || direction == 1 && rotation < maxRotation) {
            float changeAmount = direction * speed;
            // The rotation applied is speed² × deltaTime degrees (16/s), and the counter adds the
            // same.
            transform.Rotate(Vector3.up * changeAmount * speed * Time.deltaTime);
            rotation += changeAmount * speed * Time.deltaTime;
        }
    }
}
