/*
 * Plain data holder of object names, an initial position and an initial rotation, with no
 * behavior.
 */
using UnityEngine;

public class CarProperties {
	public string utanfuto;
	public string utanfuto_join;
	public string JoinedCar;
	public Vector3 initialPos;
	public Quaternion initialRot;
	public string joinedUtanfuto;
}
