/*
 * Base for everything the player can interact with. Awake finds a child renderer and an
 * AudioSource. Highlight swaps the material's emission color to a grey, and Unhighlight restores
 * the value read in Awake. Interact succeeds only while interactive is set, so subclasses call
 * base.Interact first and act only when it returns true.
 */
using UnityEngine;

public class InteractiveObject : MonoBehaviour
{
    protected Color originalColor;
    protected Color highlightColor = new Color(0.3f, 0.3f, 0.3f, 1.0f);
    
    protected Renderer materialRenderer;

    protected AudioSource audioSource;
    /// <summary>
    /// Subclasses clear this flag to make one-shot objects refuse later interactions.
    /// </summary>
    public bool interactive = true;

    public virtual void Awake()
    {
        // The renderer may be on this object or a child; when none is found, highlighting is
        // skipped.
        materialRenderer = GetComponentInChildren<Renderer>();

        if (materialRenderer != null)
        {
            // Reading .material gives this renderer its own material instance, so emission changes
            // affect only this object.
            originalColor = materialRenderer.material.GetColor("_EmissionColor");
        }

        audioSource = GetComponent<AudioSource>();
    }

    public virtual bool Interact()
    {
        if (interactive)
        {
            Debug.Log("Interacting with object: " + name);
            return true;
        }
        
        return false;
    }

    public virtual void Highlight()
    {
        if (materialRenderer != null)
        {
            materialRenderer.material.SetColor("_EmissionColor", highlightColor);
        }
    }

    public virtual void Unhighlight()
    {
        if (materialRenderer != null)
        {
            materialRenderer.material.SetColor("_EmissionColor", originalColor);
        }
    }

    public virtual void SetInteractive(bool interactive)
    {
        this.interactive = interactive;
    }
}
