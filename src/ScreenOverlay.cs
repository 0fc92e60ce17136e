/*
 * Fades a black overlay material. Awake takes the child renderer's material and makes it fully
 * transparent. FadeIn and FadeOut tween its alpha to 0 or 1 over 3 seconds, starting from the
 * current alpha.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ScreenOverlay : MonoBehaviour
{
    private Material overlayMaterial;

    private void Awake()
    {
        overlayMaterial = GetComponentInChildren<Renderer>().material;

        Reset();
    }

    public void Reset()
    {
        overlayMaterial.color = new Color(0.0f, 0.0f, 0.0f, 0.0f);
    }

    public void FadeIn()
    {
        StartCoroutine(FadeTo(0.0f, 3.0f));
    }

    public void FadeOut()
    {
        StartCoroutine(FadeTo(1.0f, 3.0f));
    }

    private IEnumerator FadeTo(float aValue, float aTime) 
    {
        float alpha = overlayMaterial.color.a;
        
        // t grows by frame time divided by duration. At 60 fps over 3 seconds, each step adds
        // about 0.0056, so the fade lasts roughly 180 frames.
        for(float t = 0.0f; t < 1.0f; t += Time.deltaTime / aTime) 
        {
            Color newColor = new Color(0, 0, 0, Mathf.Lerp(alpha, aValue, t));
            overlayMaterial.color = newColor;
            yield return null;
        }
        // The loop ends before t reaches 1, so this sets the exact target alpha.
        overlayMaterial.color = new Color(0, 0, 0, aValue);
    }
}
