/*
 * Turns a mouse drag on the player into a launched projectile, with a charged variant. A press
 * counts only within the Radius of the DragLimitTest under the parent, and it sets OnHit on the
 * LineRenderCS2 on this object. While the button is held, velocity is recomputed each frame and
 * sent to that preview as Speed and Angle. Dragging beyond the radius counts chargeTime down and
 * drives the ChargeBar. Release spawns a charged or normal shot, then resets the line, the bar and
 * the charge.
 */
using UnityEngine;

public class ClickDetection : MonoBehaviour
{
    private float chargeTime;
    private float chargeLimit = 0.37f;

    public float ChargeLimit
    {
        get
        {
            return chargeLimit;
        }
        set
        {
            chargeLimit = value;
        }
    }

    public float ChargeTime
    {
        get
        {
            return chargeTime;
        }
        set
        {
            chargeTime = value;
        }
        
    }
    public GameObject projectile;
    public GameObject chargedShot;
    LineRenderCS2 trajec;
    public float velocityScale;
    Vector3 velocity;

    // Start is called before the first frame update
    void Start()
    {
        trajec = gameObject.GetComponent<LineRenderCS2>();
        chargeTime = chargeLimit; //set default charge time as charge limit (in this case its max charge time)
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            var mousePosition = Camera.main.ScreenToWorldPoint(AdjustClickToCam());

            float distance = Vector3.Distance(mousePosition, transform.position);
            GameObject playerCyl = this.transform.parent.gameObject;
            DragLimitTest lim = playerCyl.GetComponentInChildren<DragLimitTest>();
            float radiusLimit = lim.Radius;

            // A press outside the radius returns without setting OnHit, so the held and release
            // branches ignore this whole press. CameraController uses the same radius test to
            // start panning instead.
            if (distance > radiusLimit)
            {
                return; 
            }

            trajec.OnHit = true;
        }
        else if (Input.GetMouseButton(0))
        {
            if (trajec.OnHit)
            {
                Vector3 mousePosition = Camera.main.ScreenToWorldPoint(AdjustClickToCam());
                // Points from the cursor to this object, so dragging left aims right, like a
                // slingshot. Example: velocityScale 2 and the cursor 3 units left give velocity
                // (6, 0, 0).
                velocity = (transform.position - mousePosition) * velocityScale;
                float distance = Vector3.Distance(transform.position, mousePosition);

                GameObject playerCyl = this.transform.parent.gameObject;
                DragLimitTest lim = playerCyl.GetComponentInChildren<DragLimitTest>();
                float radiusLimit = lim.Radius;

                if (distance > radiusLimit) { //means it is charging

                    if (chargeTime > 0)
                    {

                        //limit the velocity magnitude to a max, since the line renderer is already limited
                        velocity *= radiusLimit * velocityScale / velocity.magnitude;

                        // This counts down only while above zero, so once it reaches zero or below
                        // it stays there until ResetChargeTime. Continuing the example: with
                        // radius 2, the velocity was just rescaled to magnitude 2 * 2 = 4.
                        chargeTime -= Time.deltaTime;

                        // Elapsed charge for the bar; for example, chargeTime 0.27 gives 0.37 -
                        // 0.27 = 0.10.
                        float chargedTimeVal = chargeLimit - chargeTime;

                        ChargeBar _chRef = transform.parent.gameObject.GetComponentInChildren<ChargeBar>();

                        _chRef.ChargedTime = chargedTimeVal;
                        _chRef.StartCharging = true;
                    }
                    else
                    {
                        // Fully charged: the preview speed is fixed at 25 * velocityScale, for
                        // example 50 for velocityScale 2, and the drag direction is kept.
                        velocity *= 25 * velocityScale / velocity.magnitude;

                        ChargeBar _chRef = transform.parent.gameObject.GetComponentInChildren<ChargeBar>();

                        _chRef.ChargedTime = chargeLimit;
                        _chRef.StartCharging = true;
                    }
                } else
                {
                    ChargeBar _chRef = transform.parent.gameObject.GetComponentInChildren<ChargeBar>();
                    _chRef.StartCharging = false;
                    _chRef.ChargedTime = 0;
                    // Moving back inside the radius cancels any charge built so far, so charging
                    // needs one unbroken stretch outside it.
                    ResetChargeTime();
                }
                UpdateTrajectory();
            }
            
        } else if (Input.GetMouseButtonUp(0))
        {
            if (trajec.OnHit)
            {
                // Reached only after holding outside the radius for at least chargeLimit seconds
                // without re-entering.
                if (chargeTime <= 0)
                {
                    GameObject chargeBulletGO = Instantiate(chargedShot, transform.position, Quaternion.identity);
                    var chargedBulletScript = chargeBulletGO.GetComponent<ProjectileController>();
                    var chargedBulletRb = chargeBulletGO.GetComponent<Rigidbody2D>();
                    chargedBulletScript.Charged = true;
                    // Rescales to magnitude 6.5 * velocityScale in the last held direction;
                    // gravityScale 0 makes the charged shot fly straight.
                    chargedBulletRb.velocity = velocity * (6.5f*velocityScale / velocity.magnitude);
                    chargedBulletRb.gravityScale = 0; 
                }
                else
                {
                    GameObject bulletGo = Instantiate(projectile, transform.position, Quaternion.identity);
                    var bulletScript = bulletGo.GetComponent<ProjectileController>();
                    var bulletRb = bulletGo.GetComponent<Rigidbody2D>();

                    bulletScript.Charged = false;
                    bulletRb.velocity = velocity;
                }
                ChargeBar _chRef = transform.parent.gameObject.GetComponentInChildren<ChargeBar>();
                _chRef.StartCharging = false;
                _chRef.ChargedTime = 0;
                
                // Clearing OnHit here also stops the held branch from running again until a new
                // valid press.
                trajec.ResetLine(); //reset points for line to reuse
                ResetChargeTime(); //reset charge time
            }
        }
    }

    Vector3 AdjustClickToCam()
    {
        Vector3 currentClick = Input.mousePosition;
        currentClick.z = -Camera.main.transform.position.z; //because the default z will be 0, and when converting screen to world point, the Z is 0 when transforming back to world point
        return currentClick;
    }

    void UpdateTrajectory()
    {
        trajec.Speed = velocity.magnitude;
        trajec.Angle = Mathf.Rad2Deg * Mathf.Atan2(velocity.y, velocity.x);
    }

    void ResetChargeTime()
    {
        chargeTime = chargeLimit; 
    }
}
