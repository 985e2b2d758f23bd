/*
 * Draws a closed circle of Radius around this object every frame with its LineRenderer, so the
 * circle follows the object as it moves. Start resets the radius to 3, which overwrites any value
 * set through Radius before Start runs.
 */
using UnityEngine;
using UnityEngine.UI;

public class DragLimitTest : MonoBehaviour
{
    private float radius;
    public float Radius
    {
        get
        {
            return radius;
        }
        set
        {
            radius = value;
        }
    }

    private LineRenderer lr;
    private Vector3[] points;
    private int lineSegments = 40;

    // Start is called before the first frame update
    void Start()
    {
        radius = 3f;
        lr = GetComponent<LineRenderer>();
        lr.sortingLayerName = "LineRender";
        points = new Vector3[lineSegments + 1];
    }

    // Update is called once per frame
    void Update()
    {
        for (int i = 0; i < lineSegments + 1; ++i)
        {
            float t = (float)i / lineSegments;
            // With 41 points, the first at 0 degrees and the last at 360 land on the same spot,
            // which closes the loop.
            float angle = t * 360;
            float x = transform.position.x + radius * Mathf.Cos(angle * Mathf.Deg2Rad);
            float y = transform.position.y + radius * Mathf.Sin(angle * Mathf.Deg2Rad);
            points[i] = new Vector3(x, y, 0);
        }
        lr.positionCount = lineSegments + 1;
        lr.SetPositions(points);
    }
}
