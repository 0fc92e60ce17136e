/*
 * A lamp that shows its on or off state by swapping the material on its first child renderer.
 */
using UnityEngine;

public class SwitchFlipLamp : MonoBehaviour
{
    public Material offMaterial;
    
    public Material onMaterial;

    private Renderer lampRenderer;

    private void Awake()
    {
        // The renderer is cached once, so SwitchOn and SwitchOff only change its material.
        lampRenderer = GetComponentInChildren<Renderer>();
    }

    public void SwitchOn()
    {
        lampRenderer.material = onMaterial;
    }

    public void SwitchOff()
    {
        lampRenderer.material = offMaterial;
    }
}
