/*
 * Shows that the crosshair is over a target by turning it green and 2.5 times larger. Unhighlight
 * restores the colour and scale captured at Start.
 */
using UnityEngine;

public class Crosshair : MonoBehaviour {

    private Material material;
    private Color originalColor;
    private Vector3 originalScale;
    private Vector3 highlightScale;

    private void Start()
    {
        // Renderer.material gives this object its own copy of the material, so recolouring it
        // leaves others that share the material unchanged.
        material = GetComponent<Renderer>().material;
        originalColor = material.color;
        originalScale = transform.localScale;
        highlightScale = new Vector3(originalScale.x * 2.5f, originalScale.y * 2.5f, originalScale.z * 2.5f);
    }

    public void Highlight()
    {
        material.color = Color.green;
        transform.localScale = highlightScale;
    }

    public void Unhighlight()
    {
        material.color = originalColor;
        transform.localScale = originalScale;
    }
}
