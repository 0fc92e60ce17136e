/*
 * Casts a ray from the centre of the viewport each frame, up to 2 units and against the
 * "Interactive" layer only, to find the InteractiveObject under the crosshair. The crosshair is
 * highlighted when a new target appears and unhighlighted when no target remains. A left click
 * calls Interact on the current target. lastTarget holds the previous frame's result so these
 * changes fire only on a transition. EnableInteraction and DisableInteraction only show or hide
 * the crosshair, and the raycast keeps running either way.
 */
using UnityEngine;

public class CameraMouseInteract : MonoBehaviour
{
    public Crosshair crosshair;

    private int raycastLayerMask;
    private RaycastHit raycastHit;
    private InteractiveObject lastTarget;
    private InteractiveObject target;
    private float maxInteractDistance = 2f;

    private void Awake()
    {
        // This bit mask has only the "Interactive" layer set, so the raycast ignores colliders on
        // every other layer.
        raycastLayerMask = 1 << LayerMask.NameToLayer("Interactive");
    }

    private void Update()
    {
        if (Physics.Raycast(
                GetComponent<Camera>().ViewportPointToRay(new Vector3(0.5f, 0.5f, 0)),
                out raycastHit, maxInteractDistance, raycastLayerMask
        )) {
            // A hit collider with no InteractiveObject leaves target null, so it counts the same
            // as no hit.
            target = raycastHit.collider.gameObject.GetComponent<InteractiveObject>();
            if (target != null) {
                // Comparing instance IDs makes Highlight run only when the target changes, not on
                // every frame the same object stays under the crosshair.
                if (lastTarget == null || lastTarget.GetInstanceID() != target.GetInstanceID()) {
                    crosshair.Highlight();
                }
            }
        } else {
            target = null;
        }

        // Unhighlights when the crosshair leaves interactive objects, not when it moves straight
        // from one object to another.
        if (target == null) {
            if (lastTarget != null) {
                crosshair.Unhighlight();
            }
        }

        if (Input.GetMouseButtonDown(0) && target != null) {
            target.Interact();
        }

        lastTarget = target;
    }

    public void EnableInteraction()
    {
        crosshair.gameObject.SetActive(true);
    }

    public void DisableInteraction()
    {
        crosshair.gameObject.SetActive(false);
    }
}
