/*
 * A lever that swings about its local X axis between offAngle and onAngle. Using it flips the
 * lever itself and also every linked switch. The on or off state changes at once, but the lamp and
 * the puzzle check wait until the lever has finished rotating in Update. Linked switches are
 * flipped with automatic set, so their own links are not followed, and a chain never goes more
 * than one level deep.
 */
using UnityEngine;

public class SwitchFlipSwitch : InteractiveObject
{
    public float onAngle;

    public float offAngle;

    public bool startOn;

    public SwitchFlipLamp lamp;

    public SwitchFlipSwitch[] otherSwitchesToFlip;

    public SwitchFlip switchFlip;
    
    private bool switchedOn;

    private Quaternion targetRotation;

    private float rotateSpeed = 300f;

    private bool rotating;

    public void Start()
    {
        // A switch that starts on lights its lamp straight away without rotating, so its placed
        // orientation is taken as the on pose.
        if (startOn)
        {
            lamp.SwitchOn();
            switchedOn = true;
        }
        else
        {
            // A switch that starts off rotates to offAngle, and its lamp is set when that rotation
            // ends.
            SwitchOff();
        }
    }

    public void Update()
    {
        if (rotating)
        {
            transform.localRotation = Quaternion.RotateTowards(transform.localRotation, targetRotation, rotateSpeed * Time.deltaTime);
            // All three euler angles are compared, so the lamp follows once the lever has turned.
            if (transform.localRotation.eulerAngles == targetRotation.eulerAngles)
            {
                if (switchedOn)
                {
                    lamp.SwitchOn();
                }
                else
                {
                    lamp.SwitchOff();
                }

                // The completion check is made only after the motion ends, so a lever still moving
                // never counts.
                rotating = false;
                switchFlip.CheckComplete();
            }
        }
    }

    public override bool Interact()
    {
        if (!base.Interact())
        {
            return false;
        }

        // Clicks are ignored while this lever is moving, but a linked flip can still retarget it
        // mid-swing.
        if (!rotating)
        {
            Flip();
        }

        return true;
    }

    public void Flip(bool automatic = false)
    {
        if (switchedOn)
        {
            SwitchOff();
        }
        else
        {
            SwitchOn();
        }

        if (!automatic)
        {
            for (int i = 0; i < otherSwitchesToFlip.Length; i++)
            {
                // Example: a switch linked to switches B and C flips itself, B and C; B's and C's
                // own links are not followed.
                otherSwitchesToFlip[i].Flip(true);
            }
        }
    }

    public bool IsSwitchedOn()
    {
        return switchedOn;
    }

    private void SwitchOn()
    {
        // Only the X angle is set, so the Y and Z angles of the lever's local rotation are set to
        // zero.
        targetRotation = Quaternion.Euler(new Vector3(onAngle, 0, 0));
        rotating = true;
        switchedOn = true;
    }

    private void SwitchOff()
    {
        targetRotation = Quaternion.Euler(new Vector3(offAngle, 0, 0));
        rotating = true;
        switchedOn = false;
    }

}
