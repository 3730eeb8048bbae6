using UnityEngine;

public class GuiHelperBoxtransform : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		// Computes ratios but applies nothing to the transform.
		Transform pnlTransform = transform;
				
		float widthRatio = (Screen.width / 2048f);
		float heightRatio = (Screen.height / 1536f);
		float dif_asp = (float)Screen.height/(float)Screen.width;
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
