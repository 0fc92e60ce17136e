/*
 * Pulses the emission colour of the first Renderer found on this object or its children. The
 * colour moves between black and its starting value.
 */
using UnityEngine;

public class EmissionPulse : MonoBehaviour
{
    public float changeRate;

    protected Renderer materialRenderer;
    protected Color baseColor;

    void Start()
    {
        materialRenderer = GetComponentInChildren<Renderer>();
        if (materialRenderer != null) {
            baseColor = materialRenderer.material.GetColor("_EmissionColor");
        }
    }

    void Update()
    {
        if (materialRenderer == null) {
            return;
        }
        // PingPong climbs from 0 to 1 and back. With changeRate 0.5, one full cycle lasts 4
        // seconds.
        float alpha = Mathf.PingPong(Time.time * changeRate, 1.0f);
        // LinearToGammaSpace raises the middle values, so 0.5 becomes about 0.73.
        Color newColor = baseColor * Mathf.LinearToGammaSpace(alpha);
        materialRenderer.material.SetColor("_EmissionColor", newColor);
    }
}
