/*
 * Each frame, sets mainTransform's world rotation to a Y angle growing rotationAngleStep degrees
 * per second.
 */
using UnityEngine;

public class GarageCarRotate : MonoBehaviour
{
	public Transform mainTransform;
	public float rotationAngle;
	public float rotationAngleStep = 25.0f;

	private void Start()
	{

	}

	private void Update()
	{
		// Built before the increment, so each frame shows last frame's angle.
		Quaternion calcRotation = Quaternion.Euler(0.0f, rotationAngle, 0.0f);
		rotationAngle += rotationAngleStep * Time.deltaTime;
		mainTransform.rotation = calcRotation;
	}
}
