using UnityEngine;
using Xunit;

public class LaunchTests {
    [Fact]
    public void LiftGoesDownTurnsAtTheBottomAndClimbsToTheTop() {
        Engine.Reset();
        Lift_0 lift = new GameObject("Lift").AddComponent<Lift_0>();
        lift.lift = new GameObject("Platform").transform;
        lift.liftBottom = new GameObject("Bottom").transform;
        lift.liftTop = new GameObject("Top").transform;
        lift.liftBottom.position = new Vector2(0, -1);
        lift.liftTop.position = new Vector2(0, 1);

        Engine.Run(0.5f);
        Assert.Equal(-0.5f, lift.lift.position.y, 0.1f);
        Engine.Run(1f);
        Assert.Equal(-0.5f, lift.lift.position.y, 0.1f);
        Assert.True(lift.isMovingUp);
        Engine.Run(2f);
        Assert.Equal(0.5f, lift.lift.position.y, 0.1f);
        Assert.False(lift.isMovingUp);
    }
}
