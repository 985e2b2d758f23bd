/*
 * Zooms an orthographic camera on this object while exactly two touches are down, changing
 * orthographicSize by how much the finger spacing changed. Other touch counts and perspective
 * cameras are left unchanged.
 */
using UnityEngine;

public class PinchZoom : MonoBehaviour
{
    Camera cam; 
    public float perspectiveZoomSpd = 0.1f;
    public float orthoZoomSpd = 0.02f; //for orthographic perspective(type of camera)

    // Start is called before the first frame update
    void Start()
    {
        cam = GetComponent<Camera>();
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.touchCount == 2)
        {
            Touch touchZero = Input.GetTouch(0);
            Touch touchOne = Input.GetTouch(1);

            // Last frame's positions are rebuilt by subtracting each touch's movement since then.
            Vector2 touchZeroPrevPos = (touchZero.position - touchZero.deltaPosition);
            Vector2 touchOnePrevPos = (touchOne.position - touchOne.deltaPosition);

            float prevMagnitude = (touchZeroPrevPos - touchOnePrevPos).magnitude;
            float currentMagnitude = (touchZero.position - touchOne.position).magnitude;

            // This is positive when the fingers pinch together: a gap shrinking from 300 to 200
            // adds 100 times 0.02, which is 2, to orthographicSize, and that zooms out.
            float difference = prevMagnitude - currentMagnitude;

            if (cam.orthographic)
            {
                cam.orthographicSize += difference * orthoZoomSpd;
                cam.orthographicSize = Mathf.Clamp(cam.orthographicSize, 5, 19);
            }
        }
    }
}
