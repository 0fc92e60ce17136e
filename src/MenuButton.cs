/*
 * Base menu button: Awake finds the Menu among its parents, and Click logs the press for
 * subclasses to extend.
 */
using UnityEngine;

public class MenuButton : MonoBehaviour
{
    protected Menu menu;
    
    public virtual void Awake()
    {
        menu = GetComponentInParent<Menu>();
    }

    public virtual void Click()
    {
        Debug.Log("Clicked button: " + name);
    }
}
