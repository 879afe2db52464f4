/*
 * Zooms the camera on this object with a two-finger pinch. Each frame with exactly two touches, it
 * compares the finger distance now with the distance one movement earlier and adds the difference
 * to orthographicSize or fieldOfView.
 */
using UnityEngine;

public class PinchZoom : MonoBehaviour
{
    public float perspectiveZoomSpeed = 0.5f;
    public float orthoZoomSpeed = 0.5f;

    // Update is called once per frame
    void Update()
    {
        if (Input.touchCount == 2)
        {
            Touch touchZero = Input.GetTouch(0);
            Touch touchOne = Input.GetTouch(1);
            Vector2 touchZeroPrevPos = touchZero.position - touchZero.deltaPosition;
            Vector2 touchOnePrevPos = touchOne.position - touchOne.deltaPosition;
            float prevTouchDeltaMag = (touchZeroPrevPos - touchOnePrevPos).magnitude;
            float touchDeltaMag = (touchZero.position - touchOne.position).magnitude;
            // For example, if the distance was 200 pixels and is now 180, the difference is 20;
            // with a speed of 0.5 the size grows by 10, so pinching in zooms out.
            float deltaMagDiff = prevTouchDeltaMag - touchDeltaMag;
            if (GetComponent<Camera>().orthographic)
            {
                GetComponent<Camera>().orthographicSize += deltaMagDiff * orthoZoomSpeed;
                // The floor of 0.1 keeps the size from reaching zero or going negative.
                GetComponent<Camera>().orthographicSize = Mathf.Max(GetComponent<Camera>().orthographicSize, 0.1f);
            }
            else
            {
                GetComponent<Camera>().fieldOfView += deltaMagDiff * perspectiveZoomSpeed;
                // Field of view is clamped to 0.1–179.9 degrees.
                GetComponent<Camera>().fieldOfView = Mathf.Clamp(GetComponent<Camera>().fieldOfView, 0.1f, 179.9f);
            }
        }
    }
}
