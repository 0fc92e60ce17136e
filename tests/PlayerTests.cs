using UnityEngine;
using Xunit;

public class PlayerTests
{
    [Fact]
    public void WalkingMovesAlongTheFacingFasterWithShiftAndNotWhileLocked()
    {
        var rig = new Rig();
        rig.Load();
        Scene.Hold(KeyCode.W, 1f);
        Assert.Equal(2.5f, rig.body.transform.position.z, 3);
        Scene.Hold(KeyCode.D, 0.4f);
        Assert.Equal(1f, rig.body.transform.position.x, 3);
        Input.SetKey(KeyCode.LeftShift, true);
        Scene.Hold(KeyCode.W, 1f);
        Assert.Equal(5.625f, rig.body.transform.position.z, 3);
        Scene.Key(KeyCode.Escape);
        Scene.Hold(KeyCode.W, 1f);
        Assert.Equal(5.625f, rig.body.transform.position.z, 3);
    }
}
