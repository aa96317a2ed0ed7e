/*
 * Each LateUpdate projects the topLeft and bottomRight markers through sourceCamera and sets this
 * camera's normalized viewport rect and orthographic size to match, disabling the camera while
 * topLeft is inactive.
 */
using UnityEngine;

/// <summary>
/// Attach this script to your UI cameras to have them copy the playable area of the screen.
/// </summary>

[ExecuteInEditMode]
[RequireComponent(typeof(Camera))]
[AddComponentMenu("NGUI/UI/Viewport Camera")]
public class UIViewport : MonoBehaviour
{
    public Camera sourceCamera;
    public Transform topLeft, bottomRight;
    public float fullSize = 1f;

    Camera mCam;

    void Start ()
	{
        mCam = GetComponent<Camera>();
        if (sourceCamera == null) sourceCamera = Camera.main;
    }

	void LateUpdate ()
	{
        if (topLeft != null && bottomRight != null)
        {
            if (topLeft.gameObject.activeInHierarchy)
            {
                Vector3 tl = sourceCamera.WorldToScreenPoint(topLeft.position);
                Vector3 br = sourceCamera.WorldToScreenPoint(bottomRight.position);

                // On a 1000x1000 screen, markers at (100,500) and (300,200) give a rect at x 0.1,
                // y 0.2, width 0.2, height 0.3, so size is fullSize times 0.3.
                Rect rect = new Rect(tl.x / Screen.width, br.y / Screen.height, (br.x - tl.x) / Screen.width, (tl.y - br.y) / Screen.height);
                float size = fullSize * rect.height;

                if (rect != mCam.rect) mCam.rect = rect;
                if (mCam.orthographicSize != size) mCam.orthographicSize = size;
                mCam.enabled = true;
            }
            else mCam.enabled = false;
        }
    }
}
