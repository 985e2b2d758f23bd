/*
 * Tests Level1's first aiming scheme: dragging back from the player draws a trajectory and
 * releasing fires a snowball opposite the drag, holding a long drag fills a charge arc and fires a
 * charged shot, and a press away from the player or a return inside the limit cancels or resets
 * the charge.
 */
using UnityEngine;
using Xunit;
using static Check;
using static Scenes;

public class SchemeOneTests
{
    readonly Vector3 player;
    readonly float velocityScale;

    public SchemeOneTests()
    {
        Load("Level1");
        player = At("Player");
        // Expected velocities are scaled by the launcher's own velocityScale, so the tests hold
        // whatever that setting is.
        velocityScale = GameObject.Find("Launcher").GetComponent<ClickDetection>().velocityScale;
    }

    [Fact]
    public void DragWithinTheLimitAimsAndReleaseShootsASnowball()
    {
        var line = GameObject.Find("Launcher").GetComponent<LineRenderer>();
        Assert.Equal(41, GameObject.Find("DragLimit").GetComponent<LineRenderer>().positionCount);
        Drag(player, player + new Vector3(-2, -1, 0), 3);
        Assert.Equal(11, line.positionCount);
        Assert.Equal(Color.green, line.startColor);
        // The eleventh and last trajectory point must lie at ground height.
        Assert.Equal(At("Ground").y, line.GetPosition(10).y, 2);

        var shot = Release();
        Assert.Equal("Snowball(Clone)", shot.name);
        Assert.False(shot.GetComponent<ProjectileController>().Charged);
        Near(player, shot.transform.position);
        // A drag of (-2, -1) gives a velocity of (2, 1) times velocityScale, opposite the drag.
        Near(new Vector3(2, 1, 0) * velocityScale, shot.GetComponent<Rigidbody2D>().velocity);
        Assert.Equal(0, line.positionCount);
        Assert.False(GameObject.Find("Launcher").GetComponent<LineRenderCS2>().OnHit);
    }

    [Fact]
    public void HoldingPastTheChargeLimitFiresAChargedShot()
    {
        var arc = GameObject.Find("Progression").GetComponent<LineRenderer>();
        Assert.Equal(61, GameObject.Find("ChargeBar").GetComponent<LineRenderer>().positionCount);
        Drag(player, player + new Vector3(-4, -1, 0), 1);
        Run();
        Assert.Equal(61, arc.positionCount);
        // The end of the 61-point arc moves left as the charge builds over frames, settling at
        // player + (-4, 0, -1).
        float early = arc.GetPosition(60).x;
        Run(20);
        Assert.True(arc.GetPosition(60).x < early);
        Near(player + new Vector3(-4, 0, -1), arc.GetPosition(60));

        var shot = Release();
        Run();
        Assert.Equal("ChargedShot(Clone)", shot.name);
        Assert.True(shot.GetComponent<ProjectileController>().Charged);
        Assert.Equal(0, shot.GetComponent<Rigidbody2D>().gravityScale);
        // A charged shot's speed is 6.5 times velocityScale whatever the drag length, and it
        // ignores gravity.
        Assert.Equal(6.5f * velocityScale, shot.GetComponent<Rigidbody2D>().velocity.magnitude, 2);
        Assert.Equal(0, arc.positionCount);
    }

    [Fact]
    public void APressOutsideShootsNothingAndComingBackInsideResetsTheCharge()
    {
        Drag(player + new Vector3(4, 0, 0), player, 2);
        Assert.DoesNotContain("(Clone)", Release().name);

        Drag(player, player + new Vector3(-4, -1, 0), 1);
        Run(20);
        // Moving back within the limit before release drops the charge, so a plain snowball fires
        // for the new (-1, -1) offset.
        MouseAt(player + new Vector3(-1, -1, 0));
        Run();
        var shot = Release();
        Assert.Equal("Snowball(Clone)", shot.name);
        Assert.False(shot.GetComponent<ProjectileController>().Charged);
        Near(new Vector3(1, 1, 0) * velocityScale, shot.GetComponent<Rigidbody2D>().velocity);
    }
}
