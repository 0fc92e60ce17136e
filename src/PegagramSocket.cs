/*
 * A board hole that holds at most one peg and lists its legal jumps as "step-end" id pairs. A
 * click with a peg selected does one of three things: it puts the peg back if the peg came from
 * this socket; it performs a jump, if the peg's current socket lists a jump over an occupied
 * socket to this empty one; or it cancels the selection otherwise. A jump removes the peg that was
 * jumped over, and that removal triggers the board's completion check.
 */
using UnityEngine;

public class PegagramSocket : InteractiveObject 
{
    public int socketId;

    public bool startWithPeg;

    public PegagramPeg pegPrefab;

    public string[] validMoves;

    private Pegagram pegagram;

    private PegagramPeg peg;

    public override void Awake()
    {
        base.Awake();
        pegagram = GetComponentInParent<Pegagram>();
        if (startWithPeg)
        {
            // SpawnPeg calls back into pegagram, which is why the lookup above must come first.
            SpawnPeg();
        }
    }

    public override bool Interact()
    {
        if (!base.Interact())
        {
            return false;
        }

        Debug.Log("Interact with peg socket.");
        if (pegagram.HasSeletedPeg())
        {
            if (audioSource != null)
            {
                audioSource.Play();
            }

            PegagramPeg pegToMove = pegagram.GetSelectedPeg();

            if (pegToMove.GetSocket() != null && pegToMove.GetSocket().socketId == socketId)
            {
                audioSource.Play();
                SetPeg(pegToMove);
                return true;
            }

            // This socket is the landing spot; the move is valid only if the peg's current socket
            // lists a jump to it over a socket that holds a peg, and this socket is empty.
            PegagramSocket stepSocket = GetStepSocketOnMove(pegToMove);

            if (stepSocket != null && !HasPeg())
            {
                audioSource.Play();
                // The old socket's reference is cleared by hand, because SetPeg only updates this
                // socket and the peg.
                pegToMove.GetSocket().peg = null;
                SetPeg(pegToMove);
                stepSocket.RemovePeg();
            }
            else
            {
                // A failed move only drops the peg back into its old socket.
                pegagram.ResetSelectedPeg();
            }
        }

        return true;
    }

    public void SpawnPeg()
    {
        PegagramPeg newPeg = Instantiate<PegagramPeg>(pegPrefab);
        SetPeg(newPeg);
        // Init runs after SetPeg, so the peg is already under this socket when it searches its
        // parents.
        peg.Init();
    }

    public PegagramSocket GetStepSocketOnMove(PegagramPeg peg)
    {
        Debug.Log("Validating move.");
        PegagramSocket currentSocket = peg.GetSocket();

        if (currentSocket != null)
        {
            // Checking if can take a step
            foreach (string move in currentSocket.validMoves)
            {
                // For example, "5-9" in the current socket's list means a jump over socket 5 that
                // lands in socket 9. An entry without a dash or number makes int.Parse or the
                // index throw.
                string[] currentMove = move.Split('-');
                int stepSocketId = int.Parse(currentMove[0]);
                int endSocket = int.Parse(currentMove[1]);

                // The first entry that ends here and has an occupied step socket wins; entries
                // that end here but have an empty step socket are skipped, and the search goes on.
                if (endSocket == socketId)
                {
                    PegagramSocket stepSocket = pegagram.GetSocketById(stepSocketId);

                    if (stepSocket != null && stepSocket.HasPeg())
                    {
                        Debug.Log("Valid move");
                        return stepSocket;
                    }
                    else
                    {
                        Debug.Log("Empty step socket.");
                    }
                }
                else
                {
                    Debug.Log("Incorrect target socket ID. " + endSocket + " vs " + socketId);
                }
            }
        }

        Debug.Log("Invalid move.");
        return null;
    }

    public bool HasPeg()
    {
        return peg != null;
    }

    public PegagramPeg GetPeg()
    {
        return peg;
    }

    public void SetPeg(PegagramPeg peg)
    {
        this.peg = peg;
        this.peg.SetSocket(this);
        this.peg.ResetPosition();
        // Placing any peg also ends the current selection.
        pegagram.ResetSelectedPeg();
    }

    public void RemovePeg()
    {
        // Deactivating first matters because Destroy only takes effect at the end of the frame;
        // without it, CheckComplete, called next, would still count this peg.
        peg.gameObject.SetActive(false);
        Destroy(peg.gameObject);
        peg = null;
        pegagram.CheckComplete();
    }
}
