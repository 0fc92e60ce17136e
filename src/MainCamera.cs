/*
 * Holds the look-lock flag that CameraMouseLook reads, and passes locks on to the parent
 * CharacterController. Locking therefore also stops walking and hides the crosshair. Fade calls go
 * to the ScreenOverlay, which is switched on at Start.
 */
using UnityEngine;

public class MainCamera : MonoBehaviour {
    public ScreenOverlay screenOverlay;

    private CharacterController characterController;
    private bool positionLocked;

    private void Awake()
    {
        // Searches this object and then its parents.
        characterController = GetComponentInParent<CharacterController>();
    }

    private void Start()
    {
        screenOverlay.gameObject.SetActive(true);
    }

    public bool IsPositionLocked()
    {
        return positionLocked;
    }

    public void LockPosition()
    {
        positionLocked = true;
        characterController.LockMovement();
    }

    public void UnlockPosition()
    {
        positionLocked = false;
        characterController.UnlockMovement();
    }

    public void FadeIn()
    {
        screenOverlay.FadeIn();
    }

    public void FadeOut()
    {
        screenOverlay.FadeOut();
    }
}
