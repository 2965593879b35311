// Stand-in for the Unity engine: rays against the boxes of the scene's active objects.
using System;

namespace UnityEngine
{
	public struct RaycastHit
	{
		public Collider collider;

		public float distance;
	}

	public static class Physics
	{
		// The nearest box the ray enters within maxDistance; a box that holds the origin is not hit.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask = -1)
		{
			hitInfo = default(RaycastHit);
			direction = direction * (1f / direction.magnitude);
			foreach (GameObject obj in Host.scene)
			{
				BoxCollider box = obj.GetComponent<BoxCollider>();
				if (!obj.active || box == null || (layerMask & 1 << obj.layer) == 0)
				{
					continue;
				}
				// Unity's box follows the object's scale and rotation; this one ignores both, so
				// the bikes' scale of 1.5 still leaves their boxes 1 by 3 by 2.
				Vector3 min = obj.transform.position + box.center - box.size * 0.5f;
				Vector3 max = min + box.size;
				float near = float.NegativeInfinity;
				float far = float.PositiveInfinity;
				Slab(origin.x, direction.x, min.x, max.x, ref near, ref far);
				Slab(origin.y, direction.y, min.y, max.y, ref near, ref far);
				Slab(origin.z, direction.z, min.z, max.z, ref near, ref far);
				if (near >= 0f && near <= far && near <= maxDistance && (hitInfo.collider == null || near < hitInfo.distance))
				{
					hitInfo.collider = box;
					hitInfo.distance = near;
				}
			}
			return hitInfo.collider != null;
		}

		private static void Slab(float origin, float direction, float min, float max, ref float near, ref float far)
		{
			float a = (min - origin) / direction;
			float b = (max - origin) / direction;
			near = Math.Max(near, Math.Min(a, b));
			far = Math.Min(far, Math.Max(a, b));
		}
	}

	public static class Debug
	{
		public static void DrawRay(Vector3 start, Vector3 dir, Color color = default(Color))
		{
		}
	}
}
