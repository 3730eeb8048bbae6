using UnityEngine;

public class GuiHelperBoxtransform : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		// Computes ratios but applies nothing to the transform.
		Transform pnlTransform = transform;
				
		float Num1 = (Screen.width / 2048f);
		float Num2 = (Screen.height / 1536f);
		float dif_asp = (float)Screen.height/(float)Screen.width;
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
