/*
 * A sprite cursor for menus that follows the mouse as seen by the UI camera. It raycasts through
 * the same camera against the "UI" layer up to 1.5 units and calls Click on the MenuButton under
 * it when the left button goes down. It does no highlighting.
 */
using UnityEngine;

public class UICursor : MonoBehaviour
{
    public Camera uiCamera;
    public Sprite activeSprite;
    public Sprite inactiveSprite;
    
    private SpriteRenderer spriteRenderer;
    private int raycastLayerMask;
    private RaycastHit raycastHit;
    private MenuButton target;
    private Vector3 cursorPoint;

    private void Awake()
    {
        spriteRenderer = gameObject.GetComponent<SpriteRenderer>();
        raycastLayerMask = 1 << LayerMask.NameToLayer("UI");
    }

    private void Start()
    {
        UpdateCursorPosition();
    }

    private void Update()
    {
        // The click acts on the target found in the previous frame, because the raycast below runs
        // after this check.
        if (Input.GetMouseButtonDown(0)) {
            spriteRenderer.sprite = activeSprite;
            if (target != null) {
                target.Click();
            }
        }

        if (Input.GetMouseButtonUp(0)) {
            spriteRenderer.sprite = inactiveSprite;
        }

        if (Physics.Raycast(
            uiCamera.ScreenPointToRay(Input.mousePosition), out raycastHit, 1.5f, raycastLayerMask
        )) {
            // Looking up the component by string returns null when there is no MenuButton, and the
            // cast keeps that null.
            target = (MenuButton)raycastHit.collider.gameObject.GetComponent("MenuButton");
        } else {
            target = null;
        }
    }

    private void FixedUpdate()
    {
        // The position follows the mouse at the physics rate, and once in Start.
        UpdateCursorPosition();
    }

    private void UpdateCursorPosition()
    {
        cursorPoint = uiCamera.ScreenToWorldPoint(Input.mousePosition);
        transform.position = new Vector3(cursorPoint.x, cursorPoint.y, transform.position.z);
    }
}
