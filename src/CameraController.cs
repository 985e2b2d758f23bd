using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Pans the camera by mouse drag, but only when the press starts outside the player's drag area.
/// </summary>
public class CameraController : MonoBehaviour
{
    public float mouseSensitivity = 1f;
    private Vector3 lastPos;
    private GameObject player;
    private bool startPan;
    private ClickDetectionCS2 clickCS2;
    private ClickDetection clickCS1; 
    // Start is called before the first frame update
    void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player");
        clickCS2 = player.GetComponentInChildren<ClickDetectionCS2>();
        clickCS1 = player.GetComponentInChildren<ClickDetection>();
        startPan = false; 
        
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            Vector3 mousePos = Camera.main.ScreenToWorldPoint(AdjustCurrentClickToCam());
            Vector3 differenceVec = Vector3.zero;

            if (clickCS2 != null)
            {
                differenceVec = ClickToPlayer(mousePos, clickCS2.gameObject.transform.position);
                float distanceFromPlayer = differenceVec.magnitude;
                // Strictly greater, so a press exactly on the limit does not pan, while
                // ClickDetectionCS2 starts aiming on that same boundary.
                if (distanceFromPlayer > clickCS2.DragLimit)
                {
                    startPan = true;
                }
                else
                {
                    startPan = false;
                }
                if (startPan)
                {
                    lastPos = Camera.main.ScreenToWorldPoint(AdjustCurrentClickToCam()); //keep track of the last position
                }
            }

            // Runs after the clickCS2 check, so when both components exist this result decides
            // startPan.
            if (clickCS1 != null)
            {
                differenceVec = ClickToPlayer(mousePos, clickCS1.gameObject.transform.position);
                float distanceFromPlayer = differenceVec.magnitude;
                GameObject playerCyl = clickCS1.gameObject.transform.parent.gameObject;
                DragLimitTest lim = playerCyl.GetComponentInChildren<DragLimitTest>();
                if (distanceFromPlayer > lim.Radius)
                {
                    startPan = true;
                }
                else
                {
                    startPan = false;
                }
                if (startPan)
                {
                    lastPos = Camera.main.ScreenToWorldPoint(AdjustCurrentClickToCam()); //keep track of the last position
                }
            }


        }
        else if (Input.GetMouseButton(0))
        {
            if (startPan)
            {
                //moving
                Vector3 diff = Camera.main.ScreenToWorldPoint(AdjustCurrentClickToCam()) - lastPos;
                // Moves opposite to the cursor's world-space motion so the scene follows the drag.
                // With sensitivity 1, a cursor move of +0.5 on x shifts the camera by -0.5.
                transform.Translate(-diff.x * mouseSensitivity, -diff.y * mouseSensitivity, 0);
                // Keeps x in [-6, 6] and y in [0, 5], and pins z at -10, which is the depth
                // AdjustCurrentClickToCam relies on.
                transform.position = new Vector3(Mathf.Clamp(transform.position.x, -6f, 6f), Mathf.Clamp(transform.position.y, 0f, 5f), -10);
                // Resampled after moving, so next frame's difference measures only new cursor
                // motion.
                lastPos = Camera.main.ScreenToWorldPoint(AdjustCurrentClickToCam());
            }
        }
        else if (Input.GetMouseButtonUp(0))
        {
            if (startPan)
            {
                startPan = false; //if this is not done, then the camera will track the mouse's pos even though the reference is lastPos is changed again constantly during MouseDown
            }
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

}
