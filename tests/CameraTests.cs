/*
 * Checks Level1's camera: a mouse press outside the drag limit pans the camera against the
 * pointer's motion and stops it at a bound, a drag from the player leaves it still, and two-finger
 * pinches change its orthographic size within limits while a single finger changes nothing.
 */
using UnityEngine;
using Xunit;
using static Check;
using static Scenes;

public class CameraTests
{
    public CameraTests()
    {
        Load("Level1");
    }

    [Fact]
    public void PressOutsideTheLimitPansAgainstTheDragWithinBounds()
    {
        var cam = Camera.main.transform;
        Input.mousePosition = new Vector3(1000, 500, 0);
        Input.PressMouse(0);
        Run();
        // Moving the pointer by (-72, -36) pixels is expected to move the camera by (+1, +0.5),
        // against the drag.
        Input.mousePosition = new Vector3(928, 464, 0);
        Run();
        Near(new Vector3(1, 0.5f, -10), cam.position);
        Input.mousePosition = new Vector3(0, 0, 0);
        Run();
        Near(new Vector3(6, 5, -10), cam.position);
        Release();

        Drag(At("Player"), At("Player") + new Vector3(-1, 0, 0), 2);
        Release();
        Near(new Vector3(6, 5, -10), cam.position);
    }

    [Fact]
    public void TwoTouchesZoomWithinBoundsAndOneDoesNothing()
    {
        var cam = Camera.main;
        Touch Finger(float x, float dx) => new Touch { position = new Vector2(x, 360), deltaPosition = new Vector2(dx, 0) };
        // Fingers moving toward each other raise the size to 5.8, and moving apart lowers it
        // again.
        Input.SetTouches(Finger(400, 20), Finger(880, -20));
        Run();
        Assert.Equal(5.8f, cam.orthographicSize, 3);
        Input.SetTouches(Finger(400, 20));
        Run();
        Assert.Equal(5.8f, cam.orthographicSize, 3);
        Input.SetTouches(Finger(400, -20), Finger(880, 20));
        Run(2);
        Assert.Equal(5, cam.orthographicSize, 3);
        // A huge pinch in one frame must stop at the upper bound of 19 rather than pass it.
        Input.SetTouches(Finger(400, 1000), Finger(880, -1000));
        Run();
        Input.SetTouches();
        Assert.Equal(19, cam.orthographicSize, 3);
    }
}
