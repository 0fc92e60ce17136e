/*
 * Base for triggers whose Activate receives the object that entered; Start is an empty hook that
 * subclasses may override.
 */
using UnityEngine;

public abstract class Trigger : MonoBehaviour
{
    public virtual void Start()
    {
        
    }

    public abstract void Activate(GameObject enteringObject);
}
