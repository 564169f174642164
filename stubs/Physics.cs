/*
 * A plain stand-in for Unity's engine: bodies, joints, colliders and raycasts. The engine's frame
 * moves each body by its velocity; colliders are boxes at their object's position, sized by its
 * localScale.
 */
using System;
using System.Linq;

namespace UnityEngine
{
	public enum ForceMode
	{
		Force,
		VelocityChange
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 centerOfMass;
		public bool isKinematic;
		// host: turned by torques, and into no rotation.
		public Vector3 angularVelocity;

		public void AddTorque(float x, float y, float z, ForceMode mode = ForceMode.Force)
		{
			// Torque goes straight into angular velocity with no inertia, scaled by deltaTime for
			// Force; Unity divides by the inertia tensor and uses the fixed step.
			angularVelocity += new Vector3(x, y, z) * (mode == ForceMode.VelocityChange ? 1 : Time.deltaTime);
		}

		public void AddRelativeTorque(float x, float y, float z)
		{
			Vector3 torque = transform.TransformDirection(new Vector3(x, y, z));
			AddTorque(torque.x, torque.y, torque.z);
		}
	}

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;

		// The body's mass is 1.
		public void AddForce(Vector2 force)
		{
			velocity = new Vector2(velocity.x + force.x * Time.deltaTime, velocity.y + force.y * Time.deltaTime);
		}
	}

	public struct JointMotor
	{
		public float force;
		public bool freeSpin;
		public float targetVelocity;
	}

	public class HingeJoint : Component
	{
		public JointMotor motor;
		public bool useMotor;
	}

	public class Collider : Component
	{
		public Rigidbody attachedRigidbody => rigidbody;
	}

	public class Collider2D : Component
	{
	}

	public class Collision
	{
		public Collider collider;

		public GameObject gameObject => collider.gameObject;
	}

	public class ControllerColliderHit
	{
		public Collider collider;
		public Vector3 moveDirection;
	}

	public struct RaycastHit2D
	{
		public Vector2 point;
	}

	public static class Physics
	{
		public static bool Raycast(Vector3 origin, Vector3 direction, float distance)
		{
			return Boxes<Collider>().Any(box => Hit(origin, direction, box, 3) is float d && d <= distance);
		}

		// The distance along the ray to the box, or null when it misses or holds the origin.
		internal static float? Hit(Vector3 origin, Vector3 direction, Transform box, int axes)
		{
			float length = (float)Math.Sqrt(direction.x * direction.x + direction.y * direction.y + direction.z * direction.z);
			float near = 0, far = float.MaxValue;
			bool inside = true;
			for (int axis = 0; axis < axes; axis++)
			{
				float from = origin[axis] - box.position[axis], along = direction[axis] / length, half = Math.Abs(box.localScale[axis]) / 2;
				inside &= Math.Abs(from) <= half;
				if (along == 0)
				{
					if (Math.Abs(from) > half) return null;
					continue;
				}
				float t1 = (-half - from) / along, t2 = (half - from) / along;
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
			}
			return inside || near > far ? null : near;
		}

		internal static Transform[] Boxes<T>() => GameObject.all.Where(o => o.active && o.components.Any(c => c is T)).Select(o => o.transform).ToArray();
	}

	public static class Physics2D
	{
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
		{
			RaycastHit2D nearest = new RaycastHit2D();
			float best = float.MaxValue;
			foreach (Transform box in Physics.Boxes<Collider2D>())
			{
				// A box that holds the origin is skipped here, while Unity's default lets a 2D ray
				// that starts inside a collider hit it.
				if (Physics.Hit(origin, direction, box, 2) is float d && d < best)
				{
					best = d;
					float length = (float)Math.Sqrt(direction.x * direction.x + direction.y * direction.y);
					nearest.point = new Vector2(origin.x + direction.x / length * d, origin.y + direction.y / length * d);
				}
			}
			return nearest;
		}
	}
}
