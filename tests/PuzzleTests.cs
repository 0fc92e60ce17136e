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
        Scene.Press(200);
        Scene.Press(0);
        Scene.Press(100);
        Assert.False(rig.body.gameObject.activeSelf);
        Scene.Press(300);
        Scene.Press(0);
        Assert.Equal(0f, Rig.Swung(keypad.door));
        Scene.Press(100);
        Assert.True(rig.body.gameObject.activeSelf);
        Scene.Run(1f);
        Assert.InRange(Rig.Swung(keypad.door), 70f, 90f);
        Scene.Run(2f);
        Assert.Equal(160f, Rig.Swung(keypad.door), 1);
    }
}
