/*
 * Loads Level1 through Scenes, then walks the scenes section by section and prints what the
 * objects hold after each step. It feeds in mouse drags, raw mouse and touch input, key presses
 * and direct contacts made with Engine.Contact. Objects are found by name or tag among the live
 * objects, and the newest match wins, which is how clones and rebuilt scenes are seen. Order
 * matters: later sections reuse the snowball and charged shot fired earlier, and scene changes
 * mean lookups made before one are redone after it.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using static Scenes;

// The example: plays each job of the scripts as a player and the engine would, and prints what happened.
Load("Level1");
// Read once here; every Drag target below is this position plus an offset in world units, which
// MouseAt turns into mouse pixels.
Vector3 player = At("Player");
var trajectory = GameObject.Find("Launcher").GetComponent<LineRenderer>();
var limit = GameObject.Find("DragLimit").GetComponent<LineRenderer>();
var bar = GameObject.Find("ChargeBar").GetComponent<LineRenderer>();
var progression = GameObject.Find("Progression").GetComponent<LineRenderer>();

Console.WriteLine("== Aim and shoot, scheme 1");
Console.WriteLine($"drag limit: {limit.positionCount} points, radius {Vector3.Distance(limit.GetPosition(0), player):F2}");
// Four frames of drag to (-2,-1) move the mouse a quarter of the way each frame: (-0.5,-0.25),
// (-1,-0.5), (-1.5,-0.75), then the full offset.
Drag(player, player + new Vector3(-2, -1, 0), 4);
Console.WriteLine($"aiming: trajectory of {trajectory.positionCount} points from {trajectory.GetPosition(0)} to {trajectory.GetPosition(10)}, {trajectory.startColor}");
// Release returns the newest Projectile-tagged object, so this is a clone only if a shot was
// fired; otherwise it is the Woodchip prefab, the last prefab Build makes.
var snowball = Release();
Console.WriteLine($"released: {snowball.name}, velocity {snowball.GetComponent<Rigidbody2D>().velocity}, Charged {snowball.GetComponent<ProjectileController>().Charged}; trajectory now {trajectory.positionCount} points");
// Zero frames makes Drag a bare press four units right of the player, with no move.
Drag(player + new Vector3(4, 0, 0), player + new Vector3(4, 0, 0), 0);
// The comparison is by reference, so it is true when the newest projectile is some other object
// than the first shot.
Console.WriteLine($"a press away from the player: new shot {Release() != snowball}");

Console.WriteLine("== Charged shot, scheme 1");
Console.WriteLine($"charge bar: {bar.positionCount} points, radius {Vector3.Distance(bar.GetPosition(0), player):F2}");
Drag(player, player + new Vector3(-4, -1, 0), 2);
Console.WriteLine($"charging: progression arc of {progression.positionCount} points, ending at {progression.GetPosition(60)}");
Run(20);
Console.WriteLine($"held past the charge limit: progression arc ending at {progression.GetPosition(60)}");
var charged = Release();
Console.WriteLine($"released: {charged.name}, Charged {charged.GetComponent<ProjectileController>().Charged}, speed {charged.GetComponent<Rigidbody2D>().velocity.magnitude:F2}, gravity scale {charged.GetComponent<Rigidbody2D>().gravityScale}");
Run();
Console.WriteLine($"progression arc now {progression.positionCount} points");

Console.WriteLine("== Camera pan");
var cameraAt = GameObject.Find("Main Camera").transform;
// Set in pixels directly rather than through MouseAt; the first Run takes the press and the second
// takes the move.
Input.mousePosition = new Vector3(1000, 500, 0);
Input.PressMouse(0);
Run();
Input.mousePosition = new Vector3(900, 450, 0);
Run();
Console.WriteLine($"dragged 100 px left and 50 px down: camera at {cameraAt.position}");
Input.mousePosition = new Vector3(0, 0, 0);
Run();
Console.WriteLine($"dragged far: camera clamped at {cameraAt.position}");
Release();

Console.WriteLine("== Pinch zoom");
var cam = Camera.main;
// Both fingers sit on the screen's middle row, y 360 of 720, and move only along x.
Touch Finger(float x, float dx) => new Touch { position = new Vector2(x, 360), deltaPosition = new Vector2(dx, 0) };
// Deltas of +20 and -20 bring fingers at x 400 and 880 toward each other.
Input.SetTouches(Finger(400, 20), Finger(880, -20));
Run();
Console.WriteLine($"two touches closing: orthographic size {cam.orthographicSize:F2}");
Input.SetTouches(Finger(400, -20), Finger(880, 20));
Run(2);
Console.WriteLine($"two touches parting: orthographic size {cam.orthographicSize:F2}");
Input.SetTouches(Finger(400, 20));
Run();
Input.SetTouches();
Console.WriteLine($"one touch: orthographic size {cam.orthographicSize:F2}");

Console.WriteLine("== Ice wall");
var wall = GameObject.FindGameObjectWithTag("Breakable");
// WithIce puts the IceBreakable on the wall's child named Ice, so the contact is made with that
// child.
var wallIce = wall.GetComponentInChildren<IceBreakable>().gameObject;
Engine.Contact(snowball, wallIce);
// wall == true converts wall through the implicit bool operator, which is false once the wall is
// destroyed.
Console.WriteLine($"a snowball reaches it: wall stands {wall == true}");
Engine.Contact(charged, wallIce);
Console.WriteLine($"a charged shot reaches it: wall stands {wall == true}");

Console.WriteLine("== Ice chain");
var chain = GameObject.FindGameObjectWithTag("Icechain");
var trampolene = GameObject.Find("Trampolene");
var dynamicPillar = GameObject.Find("DynamicPillar");
Engine.Contact(snowball, chain.GetComponentInChildren<IceBreakable>().gameObject);
Console.WriteLine($"trampolene: {trampolene.GetComponent<Rigidbody2D>().constraints}, parent {trampolene.transform.parent?.gameObject.name ?? "none"}");
Console.WriteLine($"dynamic pillar: {dynamicPillar.GetComponent<Rigidbody2D>().constraints}, parent {dynamicPillar.transform.parent?.gameObject.name ?? "none"}");
// These use the overloaded ==, so a destroyed object compares equal to null.
Console.WriteLine($"chain gone {chain == null}, snowball gone {snowball == null}");

Console.WriteLine("== Pillars (after Reset, the ice wall stands again)");
GameObject.Find("Canvas").GetComponent<ButtonTestScript>().ResetClicked();
Run();
Engine.Contact(Shoot(new Vector3(-2, -1, 0)), GameObject.FindGameObjectWithTag("Icechain").GetComponentInChildren<IceBreakable>().gameObject);
// Found again so that the contacts below use the pillar that is live now, not the one held from
// before the reset.
dynamicPillar = GameObject.Find("DynamicPillar");
Engine.Contact(dynamicPillar, GameObject.Find("Pillar"));
Console.WriteLine($"dynamic pillar: {dynamicPillar.GetComponent<Rigidbody2D>().constraints}; Breakable ice stands {GameObject.FindGameObjectWithTag("Breakable") != null}");
Engine.Contact(dynamicPillar, GameObject.Find("Pillar"));

Console.WriteLine("== Blower");
snowball = Shoot(new Vector3(-2, -1, 0));
Engine.Contact(snowball, GameObject.Find("Trigger"));
GameObject.Find("Blower").GetComponent<Blower>().CanFire = true;
Engine.Contact(snowball, GameObject.Find("Trigger"));
// Prefab tags every prefab Projectile, so a spawned Woodchip clone, being the newest, is what this
// finds.
var spawned = GameObject.FindGameObjectWithTag("Projectile");
Console.WriteLine($"blower spawned {spawned.name} at {spawned.transform.position}; spawn point {At("Spawn")}");

Console.WriteLine("== Level won");
var elfs = GameObject.Find("Level").GetComponent<LevelController>().elfs;
for (int i = 0; i < 4; ++i)
{
    // The same snowball touches each of the four elves in turn; elfs[0] equals null only once that
    // elf has been destroyed.
    Engine.Contact(snowball, elfs[i]);
    Run();
    Console.WriteLine($"elf {i} hit: level reloaded {elfs[0] == null}");
}

Console.WriteLine("== Aim and launch, scheme 2");
// Calls the named public method on the Canvas's ButtonTestScript by reflection; an unknown name
// gives a null MethodInfo and Invoke then throws. The Canvas is looked up again on each call
// because the scene may have changed.
void Click(string button)
{
    typeof(ButtonTestScript).GetMethod(button).Invoke(GameObject.Find("Canvas").GetComponent<ButtonTestScript>(), null);
    Run();
    Console.WriteLine($"{button}: active scene {SceneManager.GetActiveScene().name}");
}
Click("NextClicked");
player = At("Player");
var click = GameObject.Find("Launcher").GetComponent<ClickDetectionCS2>();
var circle = GameObject.Find("Launcher").GetComponent<LineRenderer>();
var trajectoryCS2 = GameObject.Find("Trajectory").GetComponent<LineRenderer>();
Drag(player, player + new Vector3(-2, -1, 0), 4);
Console.WriteLine($"aiming: drag circle radius {Vector3.Distance(circle.GetPosition(0), player):F2}, trajectory of {trajectoryCS2.positionCount} points");
Release();
Console.WriteLine($"released in empty space: ShootReady {click.ShootReady}");
click.LaunchNormal();
Console.WriteLine($"LaunchNormal: velocity {GameObject.FindGameObjectWithTag("Projectile").GetComponent<Rigidbody2D>().velocity}");
GameObject.Find("Trajectory").GetComponent<LineRenderCS2>().Charged = true;
Drag(player, player + new Vector3(-1, -1, 0), 2);
Console.WriteLine($"charged mode: line of {trajectoryCS2.positionCount} points, {trajectoryCS2.GetPosition(0)} to {trajectoryCS2.GetPosition(1)}, {trajectoryCS2.startColor}");
Release();
// A zero-frame drag from the player to itself: a press and then a release on the same spot.
Drag(player, player, 0);
Release();
Console.WriteLine($"a tap released on the player: ShootReady {click.ShootReady}");
click.LaunchCharged();
var chargedRb = GameObject.FindGameObjectWithTag("Projectile").GetComponent<Rigidbody2D>();
Console.WriteLine($"LaunchCharged: speed {chargedRb.velocity.magnitude:F2}, gravity scale {chargedRb.gravityScale}");

Console.WriteLine("== Scene buttons");
Click("NextClicked");
Click("PrevClicked");
Click("PrevClicked");
Click("ResetClicked");
Click("HomeClicked");
Click("NextClicked");

Console.WriteLine("== Escape");
Input.PressKey(KeyCode.Escape);
// Runs frames until Application.Quit sets isPlaying to false; with no quit, this loop never ends.
while (Application.isPlaying)
    Run();
Console.WriteLine("the game has quit");
