/*
 * Draws a fixed quarter-circle around this object every frame and, while charging, a second arc on
 * a child ProgressionBar whose sweep grows with the charge time. Callers drive it through
 * ChargedTime and StartCharging, and Start must run first to cache the renderers, the point
 * buffers and the ClickDetection that supplies ChargeLimit.
 */
using UnityEngine;

public class ChargeBar : MonoBehaviour
{
    private int lineSegments = 60;
    private float chargedTime;
    private float radius = 4;
    private LineRenderer lr;
    private bool startCharging; 
    private Vector3[] points;
    private LineRenderer progressionLR;
    private Vector3[] progressionPts;
    private ClickDetection clickRef; 


    public float ChargedTime
    {
        get
        {
            return chargedTime;
        }
        set
        {
            chargedTime = value;
        }
    }

    public bool StartCharging
    {
        get
        {
            return startCharging;
        }
        set
        {
            startCharging = value;
        }
    }

    // Start is called before the first frame update
    void Start()
    {
        // ClickDetection is looked up among the parent's children, so it is a sibling of this
        // object rather than a child.
        clickRef = transform.parent.gameObject.GetComponentInChildren<ClickDetection>();


        lr = GetComponent<LineRenderer>();
        var progressionBar = GetComponentInChildren<ProgressionBar>();
        progressionLR = progressionBar.GetComponent<LineRenderer>();
        // There is one more point than segments because t runs from 0 to 1 inclusive, which gives
        // both ends of the arc.
        points = new Vector3[lineSegments + 1];
        progressionPts = new Vector3[lineSegments + 1]; 

        lr.sortingLayerName = "LineRender";
        progressionLR.sortingLayerName = "LineRender";

    }

    // Update is called once per frame
    void Update()
    {
        if (startCharging)
        {
            // The sweep in degrees is the fraction of ChargeLimit reached times 90, so chargedTime
            // 1 with ChargeLimit 2 gives 45 and the arc spans 90 to 135 degrees.
            float maxAngle = chargedTime / clickRef.ChargeLimit * 90;

            for (int i = 0; i < lineSegments + 1; ++i)
            {
                float t = (float)i / lineSegments;
                float angle = t*maxAngle + 90;
                float x = transform.position.x + radius * Mathf.Cos(angle * Mathf.Deg2Rad);
                float y = transform.position.y + radius * Mathf.Sin(angle * Mathf.Deg2Rad);
                progressionPts[i] = new Vector3(x, y, -1); 
            }

            progressionLR.positionCount = lineSegments + 1;
            progressionLR.SetPositions(progressionPts);
        }
        else
        {
            ResetProgressionBar();
        }

        for (int i = 0; i < lineSegments + 1; ++i)
            {
                float t = (float)i / lineSegments;
                // The background arc always spans 90 to 180 degrees, which is the upper-left
                // quarter.
                float angle = t*90 + 90;
                float x = transform.position.x + radius * Mathf.Cos(angle * Mathf.Deg2Rad);
                float y = transform.position.y + radius * Mathf.Sin(angle * Mathf.Deg2Rad);
                points[i] = new Vector3(x, y, 0); 
            }

        lr.positionCount = lineSegments + 1;
        lr.SetPositions(points);

     

    }

    private void ResetProgressionBar()
    {
        // A positionCount of zero hides the arc, and the old points stay in the buffer.
        progressionLR.positionCount = 0;
        progressionLR.SetPositions(progressionPts); 
    }
}
