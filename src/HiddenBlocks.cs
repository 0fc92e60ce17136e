/*
 * A guessing puzzle in which a hidden set of blocks is randomised and the player sets blocks in
 * later columns, one column at a time. ProcessCurrentColumn scores the current column against the
 * hidden blocks and shows the score on that column. It then completes the door puzzle, stops at
 * the last column, or shows the next one. Start lays out blocks and columns at fixed spacing, then
 * Reset randomises the hidden blocks and shows columns[1].
 */
using UnityEngine;

public class HiddenBlocks : DoorMiniGame
{
    private const int SCORE_FOR_CORRECT_SYMBOL = 1;
    private const int SCORE_FOR_CORRECT_PLACE = 10;
    private const int SCORE_TO_WIN = 50;

    public HiddenBlocksBlock[] firstColumnBlocks;
    public HiddenBlocksColumn[] columns;
    public float columnSpacing;
    public float rowSpacing;

    private int currentColumn;

    public void Start()
    {
        // Stacks the blocks of each column. Each block after the first is placed rowSpacing above
        // the one before it, keeping its own x and z.
        HiddenBlocksBlock prev = null, current = null;
        for (int i = 0; i < columns.Length; ++i) {
            prev = null;
            for (int j = 0; j < columns[i].blocks.Length; ++j) {
                if (prev != null) {
                    current = columns[i].blocks[j];
                    current.transform.position = new Vector3(current.transform.position.x, prev.transform.position.y + rowSpacing, current.transform.position.z);
                }
                prev = columns[i].blocks[j];
            }
        }
        
        HiddenBlocksColumn prevColumn = null, column = null;
        // In the same way, each column after the first is placed columnSpacing along x from the
        // one before it.
        for (int i = 0; i < columns.Length; ++i) {
            if (prevColumn != null) {
                column = columns[i];
                column.transform.position = new Vector3(prevColumn.transform.position.x + columnSpacing, column.transform.position.y, column.transform.position.z);
            }
            prevColumn = columns[i];
        }

        Reset();
    }

    public override bool Interact()
    {
        if (!base.Interact()) {
            return false;
        }

        return true;
    }

    public void DisableCurrentColumn()
    {
        columns[currentColumn].DisableColumn();
    }

    public void ProcessCurrentColumn()
    {
        HiddenBlocksColumn column = columns[currentColumn];
        int score = 0;

        // d6 representation
        int[] firstColumn = new int[5] { -1, -1, -1, -1, -1 };
        // The two arrays start with different sentinels, -1 and -2, so unfilled or used slots
        // never match each other. Each holds five rows, so the block arrays may have at most five
        // entries.
        int[] secondColumn = new int[5] { -2, -2, -2, -2, -2 };

        // Set first d6 representation.
        for (int i = 0; i < firstColumnBlocks.Length; ++i) {
            firstColumn[i] = firstColumnBlocks[i].position;
        }

        // Set second d6 representation.
        for (int i = 0; i < column.blocks.Length; ++i) {
            secondColumn[i] = column.blocks[i].position;
        }

        // Check for correct places.
        for (int i = 0; i < firstColumn.Length; ++i) {
            // Exact places are counted first, worth 10 each, and both slots are then cleared so
            // the symbol pass can't count them again. For hidden 3,5,2,2,6 against guess
            // 3,2,5,1,6, rows 0 and 4 give 20. The 5 and one 2 then add 1 each, for a total of 22.
            if (firstColumn[i] == secondColumn[i]) {
                Debug.Log("Row " + i + " at pos " + secondColumn[i] + " is worth 10 points.");
                score += SCORE_FOR_CORRECT_PLACE;
                firstColumn[i] = -1;
                secondColumn[i] = -2;
            }
        }

        // Check for correct symbols.
        for (int i = 0; i < firstColumn.Length; ++i) {
            for (int j = 0; j < secondColumn.Length; ++j) {
                // Both slots are cleared on a match, so each hidden block and each guess block
                // scores at most once.
                if (firstColumn[i] == secondColumn[j]) {
                    Debug.Log("Row " + j + " at pos " + secondColumn[j] + " is worth 1 point.");
                    score += SCORE_FOR_CORRECT_SYMBOL;
                    firstColumn[i] = -1;
                    secondColumn[j] = -2;
                }
            }
        }

        Debug.Log("Column score: " + score);
        column.SetScore(score);

        // A score of 50 needs all five blocks in place. With four in place, the remaining pair
        // differs, so the most such a column can score is 40.
        if (score >= SCORE_TO_WIN) {
            HandleCompleted();
        } else if (AtLastColumn()) {
            Debug.Log("At last column.");
        } else {
            Debug.Log("Showing next column.");
            ShowNextColumn();
        }
    }

    public void Reset()
    {
        // Play starts at index 1, and columns[0] is only positioned, never shown or scored by this
        // class.
        currentColumn = 1;
        Spin();
        columns[currentColumn].ShowColumn();
    }

    private void ShowNextColumn()
    {
        currentColumn++;
        columns[currentColumn].ShowColumn();
    }

    private void Spin()
    {
        for (int i = 0; i < firstColumnBlocks.Length; ++i) {
            firstColumnBlocks[i].Randomize();
        }
    }

    private bool AtLastColumn()
    {
        // With 4 columns, index 3 is the last one, since 4 <= 3 + 1.
        return (columns.Length <= currentColumn + 1);
    }
}
