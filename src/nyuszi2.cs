using UnityEngine;


public class nyuszi2 : MonoBehaviour {

	public BoxCollider skidcoll;

	//test grounding
	void FixedUpdate () {
		RaycastHit hit = new RaycastHit();
		// Only ground within 1.5 units under skidcoll snaps the height, onto the hit point.
		if (Physics.Raycast(skidcoll.transform.position,-skidcoll.transform.up, out hit, 1.5f)) {
			Vector3 pos = transform.localPosition;
			pos.y = hit.point.y;
			transform.localPosition = pos;


	}
}

}
