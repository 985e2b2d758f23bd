/*
 * Draws the aim preview from values that the click-detection scripts set each frame. When Charged
 * is false, each Update rebuilds an 11-point parabola from this object out to the horizontal
 * distance at which a shot with Speed and Angle reaches the height of groundRef. When Charged is
 * true, the preview is a two-point straight line ending at VelAddedX and VelAddedY from this
 * object. Points are pushed to the LineRenderer only while OnHit is true, and ResetLine clears
 * both.
 */
using UnityEngine;

public class LineRenderCS2 : MonoBehaviour
{
    public GameObject groundRef;
    LineRenderer lineRenderer;

    private int lineSegments = 10;
    private float g = 9.81f; //Gravity
    private float maxX;
    private float maxY;
    //parabola
    private float speed;
    private float angle;
    private Vector3[] points;

    private bool onHit;

    public float Speed
    {
        get
        {
            return speed;
        }
        set
        {
            speed = value;
        }
    }

    public float Angle
    {
        get
        {
            return angle;
        }
        set
        {
            angle = value;
        }
    }
    public bool OnHit
    {
        get
        {
            return onHit;
        }
        set
        {
            onHit = value;
        }
    }

    private bool charged;
    public bool Charged
    {
        get
        {
            return charged;
        }
        set
        {
            charged = value;
        }
    }

    private float velAddedX;
    private float velAddedY;

    public float VelAddedX
    {
        get
        {
            return velAddedX;
        }
        set
        {
            velAddedX = value;
        }
    }

    public float VelAddedY
    {
        get
        {
            return velAddedY;
        }
        set
        {
            velAddedY = value;
        }
    }
    // Start is called before the first frame update
    void Start()
    {
        // Computed once, so the landing height stays the difference measured at Start even if this
        // object later moves; it is positive when groundRef is above.
        maxY = CalculateHeightToGround(); //just defined once
        points = new Vector3[lineSegments + 1];
        onHit = false;
        lineRenderer = GetComponent<LineRenderer>();
        lineRenderer.sortingLayerName = "LineRender";
    }

    // Update is called once per frame
    void Update()
    {
        if (!charged)
        {
            // GetTime gives the flight time to that height, and maxX is the horizontal distance
            // covered by then at speed times cos(angle).
            float t = GetTime(maxY);

            //Query the endPosition @ t = time of hit
            maxX = t * speed * Mathf.Cos(Mathf.Deg2Rad * angle);

            for (int i = 0; i < lineSegments + 1; ++i)
            {
                // Points are spaced evenly in x from 0 to maxX, for example x = 0.3 * maxX at i =
                // 3, and each y comes from the trajectory equation.
                float tMax = (float)i / lineSegments;
                float x = tMax * maxX; //Get x between 0 (at start) and 1 (end)

                float y = GetVerticalDisplacement(x, speed, angle);
                points[i] = new Vector3(x + transform.position.x, y + transform.position.y, 0);
            }

            if (onHit)
            {
                DrawTrajectory(points);
            }
        }
        else
        {
            points[0] = new Vector3(transform.position.x, transform.position.y, 0);
            points[1] = new Vector3(transform.position.x + velAddedX, transform.position.y + velAddedY, 0);

            if (onHit)
            {
                DrawTrajectory(points);
            }
        }

    }

    float GetTime(float vertDisplacement)
    {
        float v = speed;
        float theta = angle * Mathf.Deg2Rad;

        // Solves d = v sin(theta) t - g t^2 / 2 for t and takes the larger root, the crossing on
        // the way down. Example: v 10, angle 90 and d 0 give t = (10 + 10) / 9.81, about 2.04.
        float timeNum = (v * v * Mathf.Sin(theta) * Mathf.Sin(theta) - 2f * g * vertDisplacement);

        return (v * Mathf.Sin(theta) + Mathf.Sqrt(timeNum)) / g;
    }

    float GetVerticalDisplacement(float x, float speed, float angle)
    {
        float theta = angle * Mathf.Deg2Rad;
        float denom = 2f * speed * speed * Mathf.Cos(theta) * Mathf.Cos(theta);

        // When speed is near zero or the aim is near vertical, the denominator vanishes, so the
        // curve flattens to the launch height instead of dividing by it.
        const float SLOPE_EPSILON = 0.0001f;
        if (Mathf.Abs(denom) < SLOPE_EPSILON)
            return 0f;
        return Mathf.Tan(theta) * x - g / (denom) * x * x;
    }

    void DrawTrajectory(Vector3[] points)
    {
        if (!charged)
        {
            // Normal mode draws all 11 points in green; the charged branch draws only the first
            // two, in red.
            lineRenderer.positionCount = lineSegments + 1;
            lineRenderer.SetPositions(points);
            lineRenderer.startColor = Color.green;
            lineRenderer.endColor = Color.green;

        }
        else
        {
            lineRenderer.positionCount = 2;
            lineRenderer.SetPositions(points);
            lineRenderer.startColor = Color.red;
            lineRenderer.endColor = Color.red;
        }

    }

    public void ResetLine()
    {
        onHit = false;
        // Zero positions hide the line until OnHit is set and DrawTrajectory runs again.
        lineRenderer.positionCount = 0;
    }

    private float CalculateHeightToGround()
    {
        //since we know ground reference, we also know +Y is up, so...
        return groundRef.transform.position.y - transform.position.y; //positive if groundpos is higher
    }
}
