/*
 * Tests Level2's second aiming scheme, where releasing only marks the launcher ready and
 * LaunchNormal or LaunchCharged does the firing: a normal drag draws a green arc, charged mode
 * draws a straight red line, the drag circle is clamped to DragLimit, and releasing on the player
 * leaves the launcher not ready.
 */
using UnityEngine;
using Xunit;
using static Check;
using static Scenes;

public class SchemeTwoTests
{
    readonly Vector3 player;
    readonly ClickDetectionCS2 click;
    readonly LineRenderer line;

    public SchemeTwoTests()
    {
        Load("Level2");
        player = At("Player");
        click = GameObject.Find("Launcher").GetComponent<ClickDetectionCS2>();
        line = GameObject.Find("Trajectory").GetComponent<LineRenderer>();
    }

    [Fact]
    public void AimReleaseInEmptySpaceAndLaunchNormal()
    {
        Drag(player, player + new Vector3(-2, -1, 0), 3);
        Assert.Equal(11, line.positionCount);
        Assert.Equal(Color.green, line.startColor);
        Release();
        // Release fires nothing here, and the shot appears only when the test calls LaunchNormal.
        Assert.True(click.ShootReady);
        Assert.False(click.Trajec.OnHit);

        click.LaunchNormal();
        var shot = GameObject.FindGameObjectWithTag("Projectile");
        Assert.Equal("Snowball(Clone)", shot.name);
        Assert.False(shot.GetComponent<ProjectileController>().Charged);
        Near(new Vector3(2, 1, 0) * click.velocityScale, shot.GetComponent<Rigidbody2D>().velocity);
    }

    [Fact]
    public void ChargedModeDrawsARedLineAndLaunchesAChargedShot()
    {
        GameObject.Find("Trajectory").GetComponent<LineRenderCS2>().Charged = true;
        Drag(player, player + new Vector3(-1, -1, 0), 2);
        Assert.Equal(2, line.positionCount);
        Assert.Equal(Color.red, line.startColor);
        Near(player, line.GetPosition(0));
        // In charged mode the line is straight, running from the player toward the opposite of the
        // drag, scaled by velocityScale times 100.
        Near(player + new Vector3(1, 1, 0) * (click.velocityScale * 100), line.GetPosition(1));
        Release();

        click.LaunchCharged();
        var shot = GameObject.FindGameObjectWithTag("Projectile");
        Assert.Equal("ChargedShot(Clone)", shot.name);
        Assert.True(shot.GetComponent<ProjectileController>().Charged);
        Assert.Equal(0, shot.GetComponent<Rigidbody2D>().gravityScale);
        Assert.Equal(6.5f * click.velocityScale, shot.GetComponent<Rigidbody2D>().velocity.magnitude, 2);
    }

    [Fact]
    public void DragRadiusIsClampedAndAReleaseOnAColliderIsNotReady()
    {
        var circle = GameObject.Find("Launcher").GetComponent<LineRenderer>();
        Drag(player, player + new Vector3(-5, 0, 0), 2);
        Assert.Equal(41, circle.positionCount);
        // A 5-unit drag is expected to be clamped, so the circle's first point sits DragLimit from
        // the player.
        Assert.Equal(click.DragLimit, Vector3.Distance(player, circle.GetPosition(0)), 2);
        Release();
        Assert.True(click.ShootReady);

        // A drag that never leaves the player's position must leave ShootReady false.
        Drag(player, player, 0);
        Release();
        Assert.False(click.ShootReady);
    }
}
