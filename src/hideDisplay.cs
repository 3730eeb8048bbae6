using UnityEngine;

public class hideDisplay : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		// Clears the shared flag the HUD labels check before drawing.
		moveDisplay.isGui = false;
		Debug.Log("ektun");
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	
	void OnDisable()
	{
		moveDisplay.isGui = false;
		
	}
}
