/*
 * Sets the attached camera's orthographic size once at start from the screen resolution, choosing
 * 0.95, 1.2, 0.80 or 1.0.
 */
using UnityEngine;

public class CameraScaleHelper : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		Camera movieCamera = GetComponent<Camera>();
		
		if(movieCamera != null)
		{
			// Checked first, so 1920x1080 gets 0.95 even though 1920 is also above 1300.
			if(Screen.width == 1920 || Screen.height == 1080 || Screen.width == 1080 || Screen.height == 1920)
			{
				movieCamera.orthographicSize = 0.95f;	
			}
			else
			if(Screen.width == 2048 || Screen.height > 1300 || Screen.height==2048 || Screen.width>1300)
			{
				movieCamera.orthographicSize = 1.2f;
			}
			else
			{
				float WhatDeviceNeed = 4.0f/3.0f;
				float ActualRatio=((float)Screen.width) / ((float)Screen.height);
				
				// Exact float comparison: 1024/768 gives the same float as 4f/3f, so 1024x768 gets
				// 0.80.
				if(WhatDeviceNeed==ActualRatio)
				{
					movieCamera.orthographicSize = 0.80f;
				}
				else
				{
					movieCamera.orthographicSize = 1.0f;
				}
				
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
