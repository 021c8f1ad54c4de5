using UnityEngine;

/// <summary>
/// Attaching this script to a camera will make it swivel around as the mouse moves.
/// </summary>

[AddComponentMenu("Camera-Control/Tilt Window (mouse)")]
public class TiltWindow : MonoBehaviour
{
	public Vector2 range = new Vector2(5f, 3f);

	Transform mTrans;
	Quaternion mStart;
	Vector2 mRot = Vector2.zero;

	void Start ()
	{
		mTrans = transform;
		mStart = mTrans.localRotation;
	}

	void Update ()
	{
		Vector3 pos = Input.mousePosition;

		float halfWidth	= Screen.width  * 0.5f;
		float halfHeight = Screen.height * 0.5f;
		// The cursor maps to -1..1 from screen centre; x = 960 on a 1280-wide screen gives (960 -
		// 640) / 640 = 0.5.
		float x = Mathf.Clamp((pos.x - halfWidth)  / halfWidth,  -1f, 1f);
		float y = Mathf.Clamp((pos.y - halfHeight) / halfHeight, -1f, 1f);
		mRot = Vector2.Lerp(mRot, new Vector2(x, y), Time.deltaTime * 5f);

		// Offset from the starting rotation, at most range.x degrees of yaw and range.y of pitch.
		mTrans.localRotation = mStart * Quaternion.Euler(-mRot.y * range.y, mRot.x * range.x, 0f);
	}
}
