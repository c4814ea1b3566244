// Stand-in for the Unity engine: box colliders, raycasts, the character controller and the
// orthographic 480 x 320 camera. No full physics.
namespace UnityEngine
{
	/// <summary>A box (center, size) about its transform.</summary>
	public class Collider : Component
	{
		public Vector3 center;
		public Vector3 size = new Vector3(1, 1, 1);

		internal Vector3 min { get { return transform.position + center - size * 0.5f; } }

		internal Vector3 max { get { return transform.position + center + size * 0.5f; } }

		/// <summary>Whether this box, moved to position, overlaps the other; touching faces do not.</summary>
		internal bool Overlaps(Vector3 position, Collider other)
		{
			Vector3 offset = position - transform.position;
			Vector3 lo = min + offset, hi = max + offset, otherLo = other.min, otherHi = other.max;
			const float skin = 0.0001f;
			return lo.x < otherHi.x - skin && hi.x > otherLo.x + skin
				&& lo.y < otherHi.y - skin && hi.y > otherLo.y + skin
				&& lo.z < otherHi.z - skin && hi.z > otherLo.z + skin;
		}
	}

	/// <summary>A capsule of height 2 and radius 0.5, kept here as a box.</summary>
	public class CharacterController : Collider
	{
		public float stepOffset = 0.3f;
		public bool isGrounded;
		public Vector3 velocity;

		public CharacterController() { size = new Vector3(1, 2, 1); }

		/// <summary>
		/// Moves across, stopping against a box or climbing one no higher than stepOffset, then
		/// up or down, landing on a box below.
		/// </summary>
		public void Move(Vector3 motion)
		{
			Vector3 start = transform.position;
			Vector3 position = start + new Vector3(motion.x, 0, motion.z);
			Object[] colliders = FindObjectsOfType(typeof(Collider));
			foreach (Collider other in colliders)
				if (other != this && Overlaps(position, other))
				{
					float step = other.max.y - (position.y + center.y - size.y / 2);
					if (step <= stepOffset)
						position.y += step;
					else if (motion.x > 0)
						position.x = other.min.x - center.x - size.x / 2;
					else
						position.x = other.max.x - center.x + size.x / 2;
				}
			position.y += motion.y;
			isGrounded = false;
			foreach (Collider other in colliders)
				if (other != this && Overlaps(position, other))
				{
					if (motion.y <= 0)
					{
						position.y = other.max.y - center.y + size.y / 2;
						isGrounded = true;
					}
					else
						position.y = other.min.y - center.y - size.y / 2;
				}
			transform.position = position;
			velocity = (position - start) * (1 / Time.deltaTime);
		}
	}

	/// <summary>Orthographic, 32 pixels a unit, centred on the camera, looking along +z.</summary>
	public class Camera : Component
	{
		const float pixelsPerUnit = 32, halfWidth = 240, halfHeight = 160;

		public static Camera main
		{
			get
			{
				// The first Camera found, whatever its tag, whereas Unity returns the first
				// enabled camera tagged MainCamera.
				Object[] cameras = FindObjectsOfType(typeof(Camera));
				return cameras.Length > 0 ? (Camera) cameras[0] : null;
			}
		}

		public Ray ScreenPointToRay(Vector3 position)
		{
			Vector3 origin = ScreenToWorldPoint(new Vector3(position.x, position.y, 0));
			return new Ray(origin, new Vector3(0, 0, 1));
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 offset = position - transform.position;
			return new Vector3(halfWidth + offset.x * pixelsPerUnit, halfHeight + offset.y * pixelsPerUnit, offset.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			Vector3 eye = transform.position;
			return new Vector3(eye.x + (position.x - halfWidth) / pixelsPerUnit, eye.y + (position.y - halfHeight) / pixelsPerUnit, eye.z + position.z);
		}
	}

	public struct Ray
	{
		public Vector3 origin;
		public Vector3 direction;

		public Ray(Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction;
		}

		public override string ToString() { return "Origin: " + origin + ", Dir: " + direction; }
	}

	public struct RaycastHit
	{
		public Collider collider;
		public float distance;

		public Transform transform { get { return collider.transform; } }
	}

	public struct LayerMask
	{
		public int value;
	}

	public static class Physics
	{
		const int ignoreRaycastLayer = 2;

		public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance)
		{
			return Raycast(ray, out hit, maxDistance, ~(1 << ignoreRaycastLayer));
		}

		/// <summary>The nearest box on the mask's layers that the ray enters within maxDistance.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance, int layerMask)
		{
			hit = new RaycastHit { distance = maxDistance };
			foreach (Collider collider in Object.FindObjectsOfType(typeof(Collider)))
			{
				if ((layerMask & (1 << collider.gameObject.layer)) == 0)
					continue;
				float near = 0, far = maxDistance;
				Vector3 lo = collider.min, hi = collider.max;
				float[] origin = { ray.origin.x, ray.origin.y, ray.origin.z };
				float[] direction = { ray.direction.x, ray.direction.y, ray.direction.z };
				float[] low = { lo.x, lo.y, lo.z };
				float[] high = { hi.x, hi.y, hi.z };
				for (int axis = 0; axis < 3 && near <= far; axis++)
				{
					if (direction[axis] == 0)
					{
						if (origin[axis] < low[axis] || origin[axis] > high[axis])
							far = -1;
						continue;
					}
					float t1 = (low[axis] - origin[axis]) / direction[axis], t2 = (high[axis] - origin[axis]) / direction[axis];
					near = System.Math.Max(near, System.Math.Min(t1, t2));
					far = System.Math.Min(far, System.Math.Max(t1, t2));
				}
				// A box containing the ray's origin is hit at distance 0, whereas Unity does not
				// report colliders a ray starts inside.
				if (near <= far && near <= hit.distance)
					hit = new RaycastHit { collider = collider, distance = near };
			}
			return hit.collider != null;
		}
	}
}
