/*
 * Exercises Level1's obstacles by delivering contacts by hand: the ice wall and the ice chain
 * break under shots, the falling pillar freezes on the fixed pillar and breaks the ice once, and
 * the blower spawns a woodchip only once it may fire.
 */
using UnityEngine;
using Xunit;
using static Check;
using static Scenes;

public class ObstacleTests
{
    public ObstacleTests()
    {
        Load("Level1");
    }

    [Fact]
    public void IceWallBreaksOnlyUnderAChargedShot()
    {
        var wall = GameObject.FindGameObjectWithTag("Breakable");
        var ice = wall.GetComponentInChildren<IceBreakable>().gameObject;
        Engine.Contact(Shoot(new Vector3(-2, -1, 0)), ice);
        // Assert.True with != is used instead of Assert.NotNull because a destroyed Unity object
        // compares equal to null only through its overloaded operator, while the reference itself
        // stays non-null.
        Assert.True(wall != null);
        // Only the second Shoot call, given the extra argument 100, must destroy the wall.
        Engine.Contact(Shoot(new Vector3(-4, -1, 0), 100), ice);
        Assert.True(wall == null);
    }

    [Fact]
    public void IceChainFreesTheTrampoleneAndThePillar()
    {
        var chain = GameObject.FindGameObjectWithTag("Icechain");
        var trampolene = GameObject.Find("Trampolene");
        var pillar = GameObject.Find("DynamicPillar");
        var shot = Shoot(new Vector3(-2, -1, 0));
        Engine.Contact(shot, chain.GetComponentInChildren<IceBreakable>().gameObject);
        foreach (var freed in new[] { trampolene, pillar })
        {
            Assert.True(freed != null);
            Assert.Null(freed.transform.parent);
            // Each freed object must be unparented and able to move only vertically, with its X
            // position and rotation frozen.
            Assert.Equal(RigidbodyConstraints2D.FreezePositionX | RigidbodyConstraints2D.FreezeRotation, freed.GetComponent<Rigidbody2D>().constraints);
        }
        Assert.True(chain == null);
        Assert.True(shot == null);
    }

    [Fact]
    public void DynamicPillarTouchingThePillarIsFrozenAndBreaksTheIceOnce()
    {
        var dynamicPillar = GameObject.Find("DynamicPillar");
        Engine.Contact(dynamicPillar, GameObject.Find("Pillar"));
        Assert.Equal(RigidbodyConstraints2D.FreezeAll, dynamicPillar.GetComponent<Rigidbody2D>().constraints);
        Assert.True(GameObject.FindGameObjectWithTag("Breakable") == null);
        // A second contact must not break anything again and only prints a message.
        Assert.Contains("ice block already broken", Printed(() => Engine.Contact(dynamicPillar, GameObject.Find("Pillar"))));
    }

    [Fact]
    public void BlowerIdlesUntilItCanFireThenSpawnsAtItsSpawnPoint()
    {
        var shot = Shoot(new Vector3(-2, -1, 0));
        Assert.Contains("wood chipper idling!", Printed(() => Engine.Contact(shot, GameObject.Find("Trigger"))));
        // While the blower idles the contact spawns nothing, so the shot is still the object
        // tagged Projectile.
        Assert.Equal(shot, GameObject.FindGameObjectWithTag("Projectile"));

        GameObject.Find("Blower").GetComponent<Blower>().CanFire = true;
        Engine.Contact(shot, GameObject.Find("Trigger"));
        var spawned = GameObject.FindGameObjectWithTag("Projectile");
        Assert.Equal("Woodchip(Clone)", spawned.name);
        Near(At("Spawn"), spawned.transform.position);
    }
}
