/*
 * Fades an object out: while mehet is set, each frame enlarges it and lowers its material alpha.
 */
using UnityEngine;
using System;

[Serializable]
public class blood : MonoBehaviour
{

	public bool mehet = true;

	public void Awake()
	{
		renderer.material.shader = Shader.Find("Mobile/Transparent/Vertex Color");
	}


	public void LateUpdate()
	{
		if (mehet)
		{
			transform.localScale += new Vector3(0.03f, 0.03f, 0.03f) * Time.deltaTime;
			// Alpha drops 0.08 per second, so starting from 1 it reaches 0 after 12.5 seconds.
			float alpha = renderer.material.color.a - 0.08f * Time.deltaTime;
			Color color = renderer.material.color;
			color.a = alpha;
			renderer.material.color = color;
		}
	}

	public void Main()
	{
	}
}
