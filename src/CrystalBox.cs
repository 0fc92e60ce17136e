/*
 * Opening the box makes its crystal interactive, if one is assigned, and lowers the door.
 */
using UnityEngine;

public class CrystalBox : MonoBehaviour
{
    public CrystalBoxDoor door;
    public CrystalObject crystal;

    public void Open()
    {
        if (crystal != null)
        {
            crystal.interactive = true;
        }
        door.Open();
    }
}
