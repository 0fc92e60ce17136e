/*
 * A sprite cursor for mini-games that follows the mouse as seen by the UI camera. It raycasts
 * through the game camera against the "UI_MiniGame" layer up to 1.5 units. It highlights the
 * InteractiveObject under it and calls Interact on it when the mouse button goes down. The sprite
 * switches to active on press and back to inactive on release.
 */
using UnityEngine;

public class GameCursor : MonoBehaviour
{
    public Camera gameCamera;
    public Camera uiCamera;
    public Sprite activeSprite;
    public Sprite inactiveSprite;
    
    private SpriteRenderer spriteRenderer;
    private int raycastLayerMask;
    private RaycastHit raycastHit;
    private InteractiveObject lastTarget;
    private InteractiveObject target;
    private Vector3 cursorPoint;

    private void Awake()
    {
        spriteRenderer = gameObject.GetComponent<SpriteRenderer>();
        raycastLayerMask = 1 << LayerMask.NameToLayer("UI_MiniGame");
    }

    private void Start()
    {
        UpdateCursorPosition();
    }

    private void Update()
    {
        // The click acts on the target found in the previous frame, because the raycast runs
        // further down.
        if (Input.GetMouseButtonDown(0)) {
            spriteRenderer.sprite = activeSprite;
            if (target != null) {
                target.Interact();
            }
        }

        if (Input.GetMouseButtonUp(0)) {
            spriteRenderer.sprite = inactiveSprite;
        }

        if (Physics.Raycast(
            gameCamera.ScreenPointToRay(Input.mousePosition), out raycastHit, 1.5f, raycastLayerMask
        )) {
            // Highlight is called again on every frame that the object stays under the cursor.
            target = (InteractiveObject)raycastHit.collider.gameObject.GetComponent("InteractiveObject");
            if (target != null) {
                target.Highlight();
            }
        } else {
            target = null;
        }

        // The old target is unhighlighted when nothing is hit or when the cursor has moved onto a
        // different object, which was already highlighted above.
        if (target == null || lastTarget != null && target.GetInstanceID() != lastTarget.GetInstanceID()) {
            if (lastTarget != null) {
                lastTarget.Unhighlight();
            }
        }

        lastTarget = target;
    }

    private void FixedUpdate()
    {
        // The position is updated at the physics rate, and once in Start so the cursor doesn't
        // begin at its scene position.
        UpdateCursorPosition();
    }

    private void UpdateCursorPosition()
    {
        cursorPoint = uiCamera.ScreenToWorldPoint(Input.mousePosition);
        // Only x and y come from the projected mouse point, so the cursor keeps its own depth.
        transform.position = new Vector3(cursorPoint.x, cursorPoint.y, transform.position.z);
    }
}
