/*
 * A button that finds the HiddenBlocks component among its parents on Awake. When used, it locks
 * the current column and then asks HiddenBlocks to process that column.
 */
using UnityEngine;

public class HiddenBlocksNextButton : InteractiveObject
{
    private HiddenBlocks hiddenBlocks;
    
    public override void Awake()
    {
        hiddenBlocks = GetComponentInParent<HiddenBlocks>();
    }

    public override bool Interact()
    {
        if (!base.Interact())
        {
            return false;
        }

        // The column is disabled before it is processed.
        hiddenBlocks.DisableCurrentColumn();
        hiddenBlocks.ProcessCurrentColumn();

        return true;
    }
}
