using UnityEngine;

/// <summary>
/// The camera that follows target from distance behind and height above it, looking at it.
/// SetOffsets takes up new distance and height values; with bEnableOffset off it keeps the old ones.
/// </summary>
public class CameraAttacher : MonoBehaviour {
	
	public Transform target;
	public float distance = 10f;
	public float height = 8f;
	public bool bEnableOffset = true;
	
	Vector3 offset = new Vector3(0f, 8f, -10f);
	
	public void SetOffsets() {
		if (bEnableOffset) {
			offset = new Vector3(0f, height, -distance);
		}
	}
	
	void LateUpdate() {
		if (target == null) return;
		transform.position = target.position + Quaternion.Euler(0f, target.eulerAngles.y, 0f) * offset;
		transform.LookAt(target);
	}
}
