/*
 * Five flags named after the walls and the plane, all cleared together by ResetAll.
 */
using UnityEngine;

public class ColliderFlag {
	public bool PlaneCollider;
	public bool Wall01Collider;
	public bool Wall02Collider;
	public bool Wall03Collider;
	public bool Wall04Collider;
	public void ResetAll() {
		PlaneCollider = false;
		Wall01Collider = false;
		Wall02Collider = false;
		Wall03Collider = false;
		Wall04Collider = false;
	}
}
