/*
 * Checks each puzzle with the same pattern. Rig.Puzzle builds the puzzle component, Rig.Piece and
 * Add attach its parts, Load starts the scene, and Use opens the puzzle view, which hides the
 * player's body. Pieces are placed at offsets in steps of 100, and Scene.Press clicks at the same
 * offsets, so Press(200) hits the third piece built. Finishing shows up as the body coming back, a
 * door turning (checked by AssertViewBackAndDoorOpens), or draining water dropping below 0.
 * Several tests also call Interact directly, and it returns false once a puzzle is done.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PuzzleTests
{
    [Fact]
    public void KeypadCodeOpensTheDoorAndResetClearsAWrongKey()
    {
        var rig = new Rig();
        DoorKeypad keypad = rig.Puzzle<DoorKeypad>();
        keypad.accessString = "42";
        keypad.door = rig.Door();
        keypad.buttons = new[] { "4", "2", "7", "RST" }.Select((code, i) =>
        {
            DoorKeypadButton key = rig.Piece<DoorKeypadButton>(keypad, i * 100);
            key.keypad = keypad;
            key.code = code;
            return key;
        }).ToArray();
        rig.Load();
        rig.Use();
        Assert.False(rig.body.gameObject.activeSelf);
        // The keys sit at 0, 100, 200 and 300 as 4, 2, 7 and RST. These presses therefore enter 7,
        // 4, 2: the code 42 comes after a wrong key, and the puzzle stays open.
        Scene.Press(200);
        Scene.Press(0);
        Scene.Press(100);
        Assert.False(rig.body.gameObject.activeSelf);
        // RST clears the entry. After that, 4 alone leaves the door unturned, and 2 completes 42,
        // which gives the view back.
        Scene.Press(300);
        Scene.Press(0);
        Assert.Equal(0f, Scene.Turned(keypad.door));
        Scene.Press(100);
        Assert.True(rig.body.gameObject.activeSelf);
        Scene.Run(1f);
        // The door swings 70–90 degrees in the first second and stops at 160 after three.
        Assert.InRange(Scene.Turned(keypad.door), 70f, 90f);
        Scene.Run(2f);
        Assert.Equal(160f, Scene.Turned(keypad.door), 1);
    }

    [Fact]
    public void PuzzleTakesTheViewLightsThePieceUnderTheCursorAndEscapeGivesItBack()
    {
        var rig = new Rig();
        MiniGame game = rig.Puzzle<MiniGame>();
        // The piece's material starts with a red emission, so the test can tell that hovering away
        // restores the old colour rather than clearing it.
        Material piece = Scene.With<Renderer>(rig.Piece<InteractiveObject>(game, 100)).material;
        var red = new Color(1, 0, 0, 1);
        piece.SetColor("_EmissionColor", red);
        rig.Load();
        rig.Use();
        Assert.False(rig.body.gameObject.activeSelf);
        Assert.True(game.objectCamera.gameObject.activeSelf);
        Assert.True(game.uiMiniGame.cursor.gameObject.activeInHierarchy);
        Assert.False(rig.crosshair.gameObject.activeSelf);
        Assert.Equal(CursorLockMode.None, Cursor.lockState);
        // While a puzzle is open, the first music track plays at a third of its volume. On Escape
        // it returns to 1.
        Assert.Equal(1f / 3, rig.tracks[0].volume, 5);
        Scene.Hover(100);
        // Hovering at the piece's offset sets its emission to grey 0.3, and hovering away puts
        // back the saved red.
        Assert.Equal(new Color(0.3f, 0.3f, 0.3f, 1f), piece.GetColor("_EmissionColor"));
        Scene.Hover(-100);
        Assert.Equal(red, piece.GetColor("_EmissionColor"));
        Scene.Key(KeyCode.Escape);
        Assert.True(rig.body.gameObject.activeSelf);
        Assert.False(game.objectCamera.gameObject.activeSelf);
        Assert.False(game.uiMiniGame.gameObject.activeSelf);
        Assert.True(rig.crosshair.gameObject.activeSelf);
        Assert.Equal(CursorLockMode.Locked, Cursor.lockState);
        Assert.Equal(1f, rig.tracks[0].volume);
    }

    [Fact]
    public void PanelSwapBuildsAShuffledGridSwapsTwoPanelsAndOpensTheDoorWhenAllAreHome()
    {
        var rig = new Rig();
        PanelSwitch grid = rig.Puzzle<PanelSwitch>();
        grid.door = rig.Door();
        Transform prefabs = Scene.Prefabs();
        // The socket and the panel are built as prefabs under Scene.Prefabs(). Ten materials cover
        // target ids 0–9, and the test only checks the material for target 9.
        grid.socketPrefab = rig.Add<PanelSwitchSocket>("Socket", prefabs);
        grid.socketPrefab.panelPrefab = rig.Add<PanelSwitchPanel>("Panel", prefabs);
        Scene.With<Renderer>(grid.socketPrefab.panelPrefab);
        grid.panelMaterials = Enumerable.Range(0, 10).Select(i => new Material()).ToArray();
        rig.Load();
        rig.Use();
        PanelSwitchSocket[] sockets = grid.GetComponentsInChildren<PanelSwitchSocket>();
        PanelSwitchPanel[] panels = sockets.Select(s => s.GetPanel()).ToArray();
        // Building produces 25 sockets, each holding a panel, and at least one panel starts
        // outside its home socket.
        Assert.Equal(25, sockets.Length);
        Assert.Contains(sockets, s => !s.ContainsCorrectPanel());
        // The panel aimed at socket 9 carries material 9 itself, the same instance.
        Assert.Same(grid.panelMaterials[9], panels.First(p => p.targetSocketId == 9).GetComponent<Renderer>().material);
        // Clicking two panels one after the other swaps their sockets.
        panels[0].Interact();
        panels[1].Interact();
        Assert.Same(sockets[1], panels[0].GetSocket());
        Assert.Same(sockets[0], panels[1].GetSocket());
        // The loop walks the sockets in order and swaps each wrong socket's panel with the panel
        // that belongs there. The panel for socket i can never sit in an earlier socket that is
        // already correct, so no earlier socket is disturbed, and every panel ends up home.
        for (int i = 0; i < sockets.Length; i++)
        {
            if (!sockets[i].ContainsCorrectPanel())
            {
                sockets[i].GetPanel().Interact();
                panels.First(p => p.targetSocketId == i).Interact();
            }
        }
        rig.AssertViewBackAndDoorOpens(grid.door);
    }

    [Fact]
    public void DialLockFinishesOnceEveryDialShowsItsNumber()
    {
        var rig = new Rig();
        Combination dialLock = rig.Puzzle<Combination>();
        // The first dial starts at 8 and must show 0. The second starts at 0 and must show 2.
        dialLock.dials = new[] { (8, 0), (0, 2) }.Select((numbers, i) =>
        {
            CombinationDial dial = rig.Piece<CombinationDial>(dialLock, i * 100);
            dial.currentNumber = numbers.Item1;
            dial.targetNumber = numbers.Item2;
            return dial;
        }).ToArray();
        dialLock.crystalBox = rig.Add<CrystalBox>("Crystal Box");
        dialLock.crystalBox.door = rig.Add<CrystalBoxDoor>("Box Door", dialLock.crystalBox);
        DrainingWater water = rig.Add<DrainingWater>("Water");
        dialLock.triggerable = water;
        rig.Load();
        rig.Use();
        Scene.Press(0);
        Scene.Press(0);
        Scene.Press(100);
        // Two clicks take the dial from 8 through 9 back to 0, so the dial wraps after 9.
        Assert.Equal(0, dialLock.dials[0].currentNumber);
        Scene.Run(0.5f);
        Assert.False(rig.body.gameObject.activeSelf);
        Assert.Equal(0f, water.transform.position.y);
        // While the second dial shows 1, the view stays open and neither the water nor the box
        // door moves.
        Assert.Equal(0f, dialLock.crystalBox.door.transform.position.y);
        Scene.Press(100);
        Assert.True(rig.body.gameObject.activeSelf);
        // The second click on dial two finishes the puzzle and the view returns. After that the
        // dial refuses clicks and keeps showing 2.
        Assert.False(dialLock.dials[1].Interact());
        Assert.Equal(2, dialLock.dials[1].currentNumber);
        Scene.Run(1f);
        // One second later the box door has sunk to −0.35 and the water is dropping.
        Assert.Equal(-0.35f, dialLock.crystalBox.door.transform.position.y, 4);
        Assert.True(water.transform.position.y < 0f);
    }

    [Fact]
    public void PegJumpsOverAPegButNotOverTheHoleItLeftAndTheResetButtonRestoresTheStart()
    {
        var rig = new Rig();
        Pegagram board = rig.Puzzle<Pegagram>();
        DrainingWater water = rig.Add<DrainingWater>("Water");
        board.triggerable = water;
        PegagramPeg pegPrefab = rig.Add<PegagramPeg>("Peg", Scene.Prefabs());
        Scene.With<BoxCollider>(pegPrefab);
        // Sockets 1 to 4 all start with pegs except socket 3. Their move lists are 2-3, nothing,
        // 4-1 and 1-2. Below, a peg from socket 1 that lands on 3 empties socket 2, which is
        // consistent with 2-3.
        string[] moves = { "2-3", "", "4-1", "1-2" };
        PegagramSocket[] sockets = Enumerable.Range(0, 4).Select(i =>
        {
            PegagramSocket socket = rig.Piece<PegagramSocket>(board, i * 100);
            Scene.With<AudioSource>(socket);
            socket.socketId = i + 1;
            socket.validMoves = new[] { moves[i] };
            socket.startWithPeg = i != 2;
            socket.pegPrefab = pegPrefab;
            return socket;
        }).ToArray();
        PegagramResetButton reset = rig.Piece<PegagramResetButton>(board, 0, 100);
        reset.pegagram = board;
        reset.button = reset.gameObject;
        rig.Load();
        rig.Use();
        PegagramPeg first = sockets[0].GetPeg(), fourth = sockets[3].GetPeg();
        // While socket 2 still holds a peg, peg 4 cannot land there: it stays put, and socket 1
        // keeps its peg.
        fourth.Interact();
        sockets[1].Interact();
        Assert.Same(fourth, sockets[3].GetPeg());
        Assert.True(sockets[0].HasPeg());
        // Peg 1 moves to socket 3, which leaves sockets 1 and 2 empty.
        first.Interact();
        sockets[2].Interact();
        Assert.Same(first, sockets[2].GetPeg());
        Assert.False(sockets[0].HasPeg() || sockets[1].HasPeg());
        // Trying 4 to 2 again fails, because socket 1 in between is now the hole peg 1 left. Peg 4
        // returns to its socket's origin, and the peg on socket 3 stays active.
        fourth.Interact();
        sockets[1].Interact();
        Assert.Same(fourth, sockets[3].GetPeg());
        Assert.False(sockets[1].HasPeg());
        Assert.True(first.gameObject.activeSelf);
        Assert.Equal(Vector3.zero, fourth.transform.localPosition);
        // The peg on socket 3 crosses socket 4 into socket 1. Only one peg then remains, and the
        // view returns.
        first.Interact();
        sockets[0].Interact();
        Assert.True(rig.body.gameObject.activeSelf);
        // The reset puts pegs back on sockets 1, 2 and 4 with exactly three pegs on the board, so
        // no old pegs are left over. Half a second later the water is dropping.
        reset.Interact();
        Scene.Run(0.5f);
        Assert.True(water.transform.position.y < 0f);
        Assert.Equal(new[] { true, true, false, true }, sockets.Select(s => s.HasPeg()));
        Assert.Equal(3, board.GetComponentsInChildren<PegagramPeg>().Length);
    }

    [Fact]
    public void CandlesLitInTheSequenceOpenTheDoorEvenAfterAWrongFirstCandle()
    {
        var rig = new Rig();
        CandleFlame candles = rig.Puzzle<CandleFlame>();
        candles.sequence = "ABC";
        candles.door = rig.Door();
        candles.candles = "ABCD".Select((id, i) =>
        {
            CandleFlameCandle candle = rig.Piece<CandleFlameCandle>(candles, i * 100);
            candle.candleId = id.ToString();
            candle.flame = rig.Add<Renderer>("Flame", candle).gameObject;
            candle.flame.SetActive(false);
            candle.flameMaterial = new Material();
            return candle;
        }).ToArray();
        rig.Load();
        rig.Use();
        // Candles A–D sit at 0–300, so these clicks light D, A and B. D's flame shows, and the
        // puzzle stays open.
        Scene.Press(300);
        Scene.Press(0);
        Scene.Press(100);
        Assert.True(candles.candles[3].flame.activeSelf);
        Assert.False(rig.body.gameObject.activeSelf);
        // Lighting C completes A, B, C after the wrong D, and that is enough to finish.
        Scene.Press(200);
        rig.AssertViewBackAndDoorOpens(candles.door);
    }

    [Fact]
    public void HiddenBlocksSpinScoreEachGuessByTheRulesAndOpenTheDoorOnAFullMatch()
    {
        var rig = new Rig();
        HiddenBlocks game = rig.Puzzle<HiddenBlocks>();
        game.door = rig.Door();
        game.columns = Enumerable.Range(0, 3).Select(c =>
        {
            HiddenBlocksColumn column = rig.Add<HiddenBlocksColumn>("Column", game);
            column.primaryColumn = c == 0;
            column.scoreText = Scene.With<TextMesh>(column);
            column.blocks = Enumerable.Range(0, 5).Select(r => rig.Add<HiddenBlocksBlock>("Block", column)).ToArray();
            column.nextButton = rig.Add<HiddenBlocksNextButton>("Next", column);
            return column;
        }).ToArray();
        // The first column is the only primary one, and its blocks hold the hidden code.
        HiddenBlocksBlock[] hidden = game.firstColumnBlocks = game.columns[0].blocks;
        rig.Load();
        rig.Use();
        // At the start every hidden block is turned away, the second column's last block is
        // showing, and the third column's is not yet.
        Assert.All(hidden, block => Assert.NotEqual(0f, Scene.Turned(block)));
        Assert.True(game.columns[1].blocks[4].gameObject.activeSelf);
        Assert.False(game.columns[2].blocks[4].gameObject.activeSelf);
        // Three seconds let the opening spin end before the code is forced to 0, 1, 2, 3, 0.
        Scene.Run(3f);
        int[] code = { 0, 1, 2, 3, 0 };
        for (int i = 0; i < hidden.Length; i++)
        {
            hidden[i].position = code[i];
        }
        // Clicks each block of a column the given number of times, running 0.2 s after each click,
        // then submits with the column's next button. If blocks start at 0, the counts are the
        // guessed values.
        void Guess(HiddenBlocksColumn column, params int[] turns)
        {
            for (int i = 0; i < turns.Length; i++)
            {
                for (int n = 0; n < turns[i]; n++)
                {
                    column.blocks[i].Interact();
                    Scene.Run(0.2f);
                }
            }
            column.nextButton.Interact();
        }
        Guess(game.columns[1], 1, 0, 1, 3, 0);
        // The guess 1, 0, 1, 3, 0 is scored against 0, 1, 2, 3, 0. Places 4 and 5 match exactly
        // (2). Of the rest, the 0 and one 1 appear elsewhere in the code (2). That gives 22, and
        // the third column then opens.
        Assert.Equal("22", game.columns[1].scoreText.text);
        Assert.True(game.columns[2].blocks[4].gameObject.activeSelf);
        Assert.False(rig.body.gameObject.activeSelf);
        Guess(game.columns[2], code);
        // Guessing the code itself scores 5 exact and 0 misplaced, and the puzzle finishes.
        Assert.Equal("50", game.columns[2].scoreText.text);
        rig.AssertViewBackAndDoorOpens(game.door);
    }

    [Fact]
    public void RotateMatchTurnsAPanelSixtyDegreesAClickAndOpensTheDoorWhenAllMatch()
    {
        var rig = new Rig();
        RotateMatch game = rig.Puzzle<RotateMatch>();
        game.door = rig.Door();
        // The panels' targets are positions 1 and 2, where each click adds one position.
        game.panels = new[] { 1, 2 }.Select((target, i) =>
        {
            RotateMatchPanel panel = rig.Piece<RotateMatchPanel>(game, i * 100);
            panel.targetPosition = target;
            return panel;
        }).ToArray();
        rig.Load();
        rig.Use();
        Scene.Press(0);
        Scene.Run(0.2f);
        // A click turns a panel smoothly: 20–50 degrees after 0.2 s and 60 degrees after 0.5 s.
        Assert.InRange(Scene.Turned(game.panels[0]), 20f, 50f);
        Scene.Run(0.3f);
        Assert.Equal(60f, Scene.Turned(game.panels[0]), 2);
        Scene.Press(100);
        Scene.Run(0.5f);
        // One click puts the second panel at position 1 of its 2, so the door stays shut. The next
        // click matches both panels.
        Assert.Equal(0f, Scene.Turned(game.door));
        Scene.Press(100);
        Scene.Run(0.5f);
        // Once the puzzle is finished, a panel refuses clicks.
        Assert.False(game.panels[0].Interact());
        rig.AssertViewBackAndDoorOpens(game.door);
    }

    [Fact]
    public void SwitchFlipsItsLinkedSwitchesTheLampsFollowAndAllOnFinishes()
    {
        var rig = new Rig();
        SwitchFlip game = rig.Puzzle<SwitchFlip>();
        DrainingWater water = rig.Add<DrainingWater>("Water");
        game.triggerable = water;
        Material on = new Material(), off = new Material();
        SwitchFlipSwitch[] switches = Enumerable.Range(0, 3).Select(i =>
        {
            SwitchFlipSwitch lever = rig.Piece<SwitchFlipSwitch>(game, i * 100);
            lever.switchFlip = game;
            lever.offAngle = -45;
            lever.onAngle = 45;
            lever.otherSwitchesToFlip = new SwitchFlipSwitch[0];
            lever.lamp = rig.Add<SwitchFlipLamp>("Lamp");
            Scene.With<Renderer>(lever.lamp);
            lever.lamp.onMaterial = on;
            lever.lamp.offMaterial = off;
            return lever;
        }).ToArray();
        // Only the first switch is linked, to the second one; the other two flip alone.
        switches[0].otherSwitchesToFlip = new[] { switches[1] };
        Material Lamp(int i) => switches[i].lamp.GetComponent<Renderer>().material;
        rig.Load();
        rig.Use();
        Scene.Run(0.2f);
        Assert.Same(off, Lamp(0));
        // After clicking the third switch, its lamp is still off at 0.1 s and on by 0.4 s, with
        // the lever at its 45-degree on angle. The second lamp stays off.
        Scene.Press(200);
        Scene.Run(0.1f);
        Assert.Same(off, Lamp(2));
        Scene.Run(0.3f);
        Assert.Same(on, Lamp(2));
        Assert.Equal(45f, switches[2].transform.localRotation.eulerAngles.x, 1);
        Assert.Same(off, Lamp(1));
        Assert.False(rig.body.gameObject.activeSelf);
        // Clicking the first switch also flips the second, so all three are on and the puzzle
        // finishes.
        Scene.Press(0);
        Scene.Run(0.4f);
        Assert.Same(on, Lamp(0));
        Assert.Same(on, Lamp(1));
        Assert.True(rig.body.gameObject.activeSelf);
        Assert.True(water.transform.position.y < 0f);
    }

    [Fact]
    public void ValvesCostAMoveEachResetAfterSevenAndFinishInTheirTargetSockets()
    {
        var rig = new Rig();
        ValveSwitch game = rig.Puzzle<ValveSwitch>();
        Scene.With<AudioSource>(game);
        DrainingWater water = rig.Add<DrainingWater>("Water");
        game.triggerable = water;
        game.gauge = rig.Add<ValveSwitchGauge>("Gauge");
        Scene.With<Renderer>(game.gauge);
        game.gauge.materials = Enumerable.Range(0, 8).Select(i => new Material()).ToArray();
        game.sockets = Enumerable.Range(0, 8).Select(i =>
        {
            ValveSwitchSocket socket = rig.Add<ValveSwitchSocket>("Socket", game);
            Scene.With<BoxCollider>(socket);
            socket.socketId = i;
            return socket;
        }).ToArray();
        game.valves = Enumerable.Range(0, 6).Select(i =>
        {
            ValveSwitchValve valve = rig.Add<ValveSwitchValve>("Valve", game.sockets[i]);
            Scene.With<BoxCollider>(valve);
            // Valves start in sockets 0–5. Valve 0 belongs in socket 7 and every other valve in
            // its own socket, so moving valve 0 alone can finish the puzzle.
            valve.targetSocketId = i == 0 ? 7 : i;
            return valve;
        }).ToArray();
        Material Gauge() => game.gauge.GetComponent<Renderer>().material;
        rig.Load();
        rig.Use();
        ValveSwitchValve moved = game.valves[1];
        // Valve 1 shuttles between sockets 6 and 1. The gauge counts down from material 6 after
        // the first move to 1 after the sixth. The seventh move sets the gauge back to 7 and puts
        // the valves back, leaving valve 1 in socket 1 rather than 6.
        for (int move = 1; move <= 7; move++)
        {
            moved.Interact();
            game.sockets[move % 2 == 1 ? 6 : 1].Interact();
            Assert.Same(game.gauge.materials[move < 7 ? 7 - move : 7], Gauge());
        }
        Assert.Same(game.sockets[1], moved.GetSocket());
        Assert.False(rig.body.gameObject.activeSelf);
        game.valves[0].Interact();
        game.sockets[7].Interact();
        // One move of valve 0 into socket 7 finishes the puzzle. The gauge then shows material 0,
        // not the 6 that a single move would give, and valves refuse further clicks.
        Assert.True(rig.body.gameObject.activeSelf);
        Assert.Same(game.gauge.materials[0], Gauge());
        Assert.False(moved.Interact());
        Scene.Run(0.5f);
        Assert.True(water.transform.position.y < 0f);
    }
}
