// Stand-in for Unity's physics (UnityEngine): plain holders of what the code sets, no simulation.
// Physics.Raycast hits the nearest enabled BoxCollider on the ray, not one it starts inside (as in Unity).
using System;

namespace UnityEngine
{
	/// <summary>
	/// Here AddForce changes velocity at once (Force divides by mass and scales by Time.deltaTime,
	/// Impulse only divides, Acceleration only scales, VelocityChange adds as is), while Unity
	/// applies forces at the next physics step.
	/// </summary>
	public enum ForceMode { Force = 0, Impulse = 1, VelocityChange = 2, Acceleration = 5 }

	public class Rigidbody : Component
	{
		public Vector3 velocity, angularVelocity, centerOfMass;
		public float mass = 1, drag, angularDrag = 0.05f;
		public bool isKinematic, freezeRotation;
		public Vector3 position { get { return transform.position; } set { transform.position = value; } }
		public void WakeUp() { }
		public void AddForce(Vector3 force) { AddForce(force, ForceMode.Force); }
		public void AddForce(float x, float y, float z) { AddForce(new Vector3(x, y, z), ForceMode.Force); }
		public void AddForce(Vector3 force, ForceMode mode)
		{
			if (isKinematic) return;
			velocity += mode == ForceMode.VelocityChange || mode == ForceMode.Acceleration ? force * (mode == ForceMode.Acceleration ? Time.deltaTime : 1)
				: force / mass * (mode == ForceMode.Force ? Time.deltaTime : 1);
		}
	}

	public class Collider : Component
	{
		bool m_Enabled = true;
		public bool enabled { get { return m_Enabled; } set { m_Enabled = value; } }
		public bool isTrigger;
		public Rigidbody attachedRigidbody { get { for (Transform t = transform; t != null; t = t.parent) if (t.rigidbody) return t.rigidbody; return null; } }
	}

	public class BoxCollider : Collider
	{
		public Vector3 center, size = Vector3.one;
	}

	public struct WheelHit
	{
		public Vector3 point, normal;
		public float sidewaysSlip;
	}

	public class WheelCollider : Collider
	{
		public float motorTorque, brakeTorque, steerAngle, radius = 0.5f, suspensionDistance;
		public Vector3 center;
		// The host sets rpm, as physics would.
		public float rpm;
		/// <summary>
		/// This stub always answers false, unlike Unity, which answers true while the wheel touches
		/// a collider.
		/// </summary>
		public bool GetGroundHit(out WheelHit hit) { hit = new WheelHit { point = transform.position - new Vector3(0, radius, 0), normal = Vector3.up }; return false; }
	}

	public struct SoftJointLimit { public float limit; }

	public class Joint : Component
	{
		public Rigidbody connectedBody;
		public Vector3 anchor, axis = Vector3.right;
	}
	public class HingeJoint : Joint { }
	public class CharacterJoint : Joint
	{
		public Vector3 swingAxis;
		public SoftJointLimit lowTwistLimit, highTwistLimit;
	}

	public class Collision
	{
		public Collider collider;
		public Vector3 relativeVelocity;
		// As in Unity: the body's object when the collider belongs to a rigidbody.
		public GameObject gameObject { get { return transform.gameObject; } }
		public Transform transform { get { return rigidbody ? rigidbody.transform : collider.transform; } }
		public Rigidbody rigidbody { get { return collider.attachedRigidbody; } }
	}

	public struct RaycastHit
	{
		public Vector3 point, normal;
		public float distance;
		public Collider collider;
		public Transform transform { get { return collider == null ? null : collider.transform; } }
	}

	public static class Physics
	{
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit) { return Raycast(origin, direction, out hit, float.PositiveInfinity); }
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float distance)
		{
			hit = new RaycastHit();
			float best = distance;
			bool found = false;
			foreach (BoxCollider box in Object.FindObjectsOfType(typeof(BoxCollider)))
			{
				if (!box.enabled) continue;
				Transform t = box.transform;
				Vector3 o = t.InverseTransformPoint(origin) - box.center;
				Vector3 d = t.InverseTransformPoint(origin + direction.normalized) - box.center - o;
				float tmin = 0, tmax = float.PositiveInfinity;
				bool miss = false;
				for (int i = 0; i < 3 && !miss; i++)
				{
					float h = box.size[i] / 2;
					if (Math.Abs(d[i]) < 1e-9f) { if (o[i] < -h || o[i] > h) miss = true; continue; }
					float t1 = (-h - o[i]) / d[i], t2 = (h - o[i]) / d[i];
					tmin = Math.Max(tmin, Math.Min(t1, t2));
					tmax = Math.Min(tmax, Math.Max(t1, t2));
					if (tmin > tmax) miss = true;
				}
				if (miss || tmin <= 0 || tmin > best) continue;
				best = tmin; found = true;
				hit.point = origin + direction.normalized * tmin;
				hit.distance = tmin;
				// This stub always gives up, unlike Unity, which gives the normal of the surface
				// that was hit.
				hit.normal = Vector3.up;
				hit.collider = box;
			}
			return found;
		}
	}
}
