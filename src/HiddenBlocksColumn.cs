/*
 * One column of hidden blocks with its own next button and score text. A column that is not marked
 * primary hides itself on Awake. Showing or hiding switches the blocks' GameObjects on or off and
 * the button's interactivity. Disabling leaves the blocks visible but makes the blocks and the
 * button non-interactive.
 */
using UnityEngine;

public class HiddenBlocksColumn : MonoBehaviour
{
    public bool primaryColumn;

    public TextMesh scoreText;

    public HiddenBlocksBlock[] blocks;

    public HiddenBlocksNextButton nextButton;

    private void Awake()
    {
        if (!primaryColumn)
        {
            HideColumn();
        }
    }

    public void ShowColumn()
    {
        ShowBlocks();
        nextButton.SetInteractive(true);
    }

    public void HideColumn()
    {
        HideBlocks();
        nextButton.SetInteractive(false);
    }

    /// <summary>
    /// Unlike HideColumn, this leaves the blocks on screen and only stops them from responding.
    /// </summary>
    public void DisableColumn()
    {
        for (int i = 0; i < blocks.Length; i++)
        {
            blocks[i].SetInteractive(false);
        }
        nextButton.SetInteractive(false);
    }

    public void ShowBlocks()
    {
        for (int i = 0; i < blocks.Length; i++)
        {
            blocks[i].gameObject.SetActive(true);
        }
    }

    public void HideBlocks()
    {
        for (int i = 0; i < blocks.Length; i++)
        {
            blocks[i].gameObject.SetActive(false);
        }
    }

    public void SetScore(int score)
    {
        scoreText.text = score.ToString();
    }
}
