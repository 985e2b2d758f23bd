/*
 * Handles drag input for a second shooting scheme that shows a drag circle. A press within
 * dragLimit of this object sets OnHit on the LineRenderCS2 found among the parent's children and
 * turns the circle on. While the button is held, the script stores a velocity pointing from the
 * cursor to this object, times velocityScale, and a radius clamped to dragLimit. Depending on
 * trajec.Charged, each held frame feeds either Speed and Angle for a parabola or VelAddedX and
 * VelAddedY for a straight line. Release clears OnHit and sets ShootReady, and LaunchCharged and
 * LaunchNormal spawn shots from the stored velocity.
 */
using UnityEngine;

public class ClickDetectionCS2 : MonoBehaviour
{
    /// <summary>
    /// Radius of the press area. CameraController reads it through DragLimit and pans only on
    /// presses farther than this, so each press goes either here or to the camera.
    /// </summary>
    private float dragLimit = 3f;
    private LineRenderer lr;
    private LineRenderCS2 trajec;
    private float radius;
    private int lineSegments;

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

    public float DragLimit
    {
        get
        {
            return dragLimit;
        }
        set
        {
            dragLimit = value;
        }
    }

    public LineRenderCS2 Trajec
    {
        get
        {
            return trajec;
        }
        set
        {
            trajec = value;
        }
    }

    public float velocityScale;
    Vector3 velocity;
    Vector3[] points;
    bool notToggled = true;

    public bool NotToggled
    {
        get
        {
            return notToggled;
        }
        set
        {
            notToggled = value;
        }
    }
    private bool shootReady; //used for toggling, so that the player can make a small tap while hitting
    public bool ShootReady
    {
        get
        {
            return shootReady;
        }
        set
        {
            shootReady = value;
        }
    }
    public GameObject chargedShot;
    public GameObject normalShot; 
    // Start is called before the first frame update
    void Start()
    {
        radius = 0;
        lineSegments = 40;
        shootReady = false;
        // 41 points for 40 segments, so the last point, at 360 degrees, lands on the first and
        // closes the circle.
        points = new Vector3[lineSegments + 1];
        lr = GetComponent<LineRenderer>();
        lr.sortingLayerName = "LineRender";
        trajec = transform.parent.gameObject.GetComponentInChildren<LineRenderCS2>();

    }

    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            var mousePosition = Camera.main.ScreenToWorldPoint(AdjustCurrentClickToCam());
            Vector3 differenceVec = ClickToPlayer(mousePosition, transform.position);

            float distance = differenceVec.magnitude;

            // A press at exactly dragLimit counts as inside, matching the camera's
            // strictly-greater test.
            if (distance <= dragLimit)
            {
                trajec.OnHit = true;
                notToggled = true; //after every press on the draggable area should start the toggle at normal (enable lr always after mouse down stuff)
            }
                       

           
        } else if (Input.GetMouseButton(0))
        {
            if (trajec.OnHit)
            {
                if (!trajec.Charged)
                {
                    Vector3 mousePosition = Camera.main.ScreenToWorldPoint(AdjustCurrentClickToCam());
                    velocity = (transform.position - mousePosition) * velocityScale;

                    float distance = Vector3.Distance(transform.position, mousePosition);

                    // Only the drawn radius is clamped; velocity keeps the full drag length.
                    // Example: a cursor 5 units away with dragLimit 3 gives radius 3 but a
                    // velocity of magnitude 5 * velocityScale.
                    if (distance >= dragLimit)
                    {
                        distance = dragLimit;
                    }

                    radius = distance;

                    UpdateTrajectory();
                }
                else
                {
                    Vector3 mousePosition = Camera.main.ScreenToWorldPoint(AdjustCurrentClickToCam());
                    this.velocity = (transform.position - mousePosition) * velocityScale;
                    float distance = Vector3.Distance(transform.position, mousePosition);
                    if (distance >= dragLimit)
                    {
                        distance = dragLimit;
                    }
                    radius = distance;

                    trajec.VelAddedX = this.velocity.x*100;
                    trajec.VelAddedY = this.velocity.y*100;
                    
                }
            }
           
        } else if (Input.GetMouseButtonUp(0))
        {
            if (trajec.OnHit)
            {
                trajec.OnHit = false;

                // ShootReady ends true only when this raycast from the release point returns no
                // collider, so a release over a 2D collider leaves the shot unarmed.
                var hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(AdjustCurrentClickToCam()), new Vector3(0, 0, 1));
                if (hit.collider == null)
                {
                    shootReady = true;
                }
                else
                {
                    shootReady = false; 
                }

            }

        }

        // The circle is rebuilt every frame from the current radius; at radius 0 all points sit on
        // this object's position.
        if (notToggled)
        {
            for (int i = 0; i < lineSegments + 1; ++i)
            {
                // Example: i = 10 gives t = 0.25 and angle 90, so the point is radius units
                // straight above this object.
                float t = (float)i / lineSegments;
                float angle = t * 360;
                float x = transform.position.x + radius * Mathf.Cos(angle * Mathf.Deg2Rad);
                float y = transform.position.y + radius * Mathf.Sin(angle * Mathf.Deg2Rad);
                points[i] = new Vector3(x, y, 0);
            }
            lr.positionCount = lineSegments + 1;
            lr.SetPositions(points);
        }
        else
        {
            lr.positionCount = 0; //since and this lr is enabled by default, it needs to be disabled when button is up
        }
    }

    Vector3 AdjustCurrentClickToCam()
    {
        Vector3 currentClick = Input.mousePosition;
        currentClick.z = -Camera.main.transform.position.z; //because the default z will be 0, and when converting screen to world point, the Z is 0 when transforming back to world point
        return currentClick;
    }

    Vector3 ClickToPlayer(Vector3 mousePos, Vector3 playerPos)
    {
        return playerPos - mousePos;
    }

    void UpdateTrajectory()
    {
        trajec.Speed = velocity.magnitude;
        trajec.Angle = Mathf.Rad2Deg * Mathf.Atan2(velocity.y, velocity.x);
    }

    public void LaunchCharged()
    {
        GameObject chargeBulletGO = Instantiate(chargedShot, transform.position, Quaternion.identity);
        var chargedBulletScript = chargeBulletGO.GetComponent<ProjectileController>();
        var chargedBulletRb = chargeBulletGO.GetComponent<Rigidbody2D>();
        chargedBulletScript.Charged = true;
        // Same rescale as the charged shot in ClickDetection: magnitude 6.5 * velocityScale in the
        // stored direction, with gravity turned off.
        chargedBulletRb.velocity = velocity * (6.5f * velocityScale / velocity.magnitude);
        chargedBulletRb.gravityScale = 0;
    }

    public void LaunchNormal()
    {
        GameObject bulletGo = Instantiate(normalShot, transform.position, Quaternion.identity);
        var bulletScript = bulletGo.GetComponent<ProjectileController>();
        var bulletRb = bulletGo.GetComponent<Rigidbody2D>();

        bulletScript.Charged = false;
        // Uses the stored velocity unchanged, including its unclamped length.
        bulletRb.velocity = velocity;
    }
}
