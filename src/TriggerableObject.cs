/*
 * Base for scene objects set off through Trigger; subclasses assign the shared audioSource
 * themselves.
 */
using UnityEngine;

public abstract class TriggerableObject : MonoBehaviour
{
    protected AudioSource audioSource;

    public abstract void Trigger();
}
