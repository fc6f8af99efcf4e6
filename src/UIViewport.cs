using UnityEngine;

/// <summary>
/// This script should be attached to each UI camera that's supposed to render into a texture. Select your camera and add "NGUI/UI/Viewport Camera" then drop your Source Camera into the slot.
/// </summary>

[ExecuteInEditMode]
[RequireComponent(typeof(Camera))]
[AddComponentMenu("NGUI/UI/Viewport Camera")]
public class UIViewport : MonoBehaviour
{
	public Camera sourceCamera;
	public Transform topLeft;
	public Transform bottomRight;
	public float fullSize = 1f;
	private Camera mCam;

	// Use this for initialization
	
	
	void Start()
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
				Vector3 v0 = sourceCamera.WorldToScreenPoint(topLeft.position);
				Vector3 v1 = sourceCamera.WorldToScreenPoint(bottomRight.position);
			
				// Screen y grows upward, so x comes from the top-left corner and y from the
				// bottom-right. On a 1000x500 screen, v0 (100,400) and v1 (600,100) give (0.1,
				// 0.2, 0.5, 0.6).
				Rect rect = new Rect(v0.x / Screen.width, v1.y / Screen.height, (v1.x - v0.x) / Screen.width, (v0.y - v1.y) / Screen.height);
				// The ortho size follows the rect height, so fullSize applies at full height.
				float size = fullSize * rect.height;
			
				if (rect != mCam.rect) mCam.rect = rect;
				if (mCam.orthographicSize != size) mCam.orthographicSize = size;
				mCam.enabled = true;
			}
			else
			{
				mCam.enabled = false;
			}
		}
	}
}
