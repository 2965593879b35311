// Stand-in for the Unity engine: its vectors, rotations, rects and number helpers.
using System;

namespace UnityEngine
{
	/// <summary>
	/// Unity's Vector3 also has an == operator that allows a tiny difference; this one has none,
	/// and Equals compares the floats exactly.
	/// </summary>
	public struct Vector3
	{
		public float x;

		public float y;

		public float z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero => new Vector3(0f, 0f, 0f);

		public static Vector3 forward => new Vector3(0f, 0f, 1f);

		public static Vector3 back => new Vector3(0f, 0f, -1f);

		public static Vector3 right => new Vector3(1f, 0f, 0f);

		public static Vector3 left => new Vector3(-1f, 0f, 0f);

		public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);

		public static Vector3 operator +(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator -(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator -(Vector3 a)
		{
			return new Vector3(-a.x, -a.y, -a.z);
		}

		public static Vector3 operator *(Vector3 a, float d)
		{
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}

		public override string ToString()
		{
			return "(" + x.ToString("F2") + ", " + y.ToString("F2") + ", " + z.ToString("F2") + ")";
		}
	}

	public struct Quaternion
	{
		public float x;

		public float y;

		public float z;

		public float w;

		public Quaternion(float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		// Unity turns about z first, then x, then y.
		public static Quaternion Euler(float x, float y, float z)
		{
			return Turn(new Vector3(0f, 1f, 0f), y) * Turn(new Vector3(1f, 0f, 0f), x) * Turn(new Vector3(0f, 0f, 1f), z);
		}

		public static Quaternion operator *(Quaternion a, Quaternion b)
		{
			return new Quaternion(a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y, a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z, a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x, a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			Vector3 u = new Vector3(q.x, q.y, q.z);
			Vector3 t = Cross(u, v) * 2f;
			return v + t * q.w + Cross(u, t);
		}

		private static Quaternion Turn(Vector3 axis, float degrees)
		{
			float half = degrees * (float)Math.PI / 360f;
			Vector3 v = axis * (float)Math.Sin(half);
			return new Quaternion(v.x, v.y, v.z, (float)Math.Cos(half));
		}

		private static Vector3 Cross(Vector3 a, Vector3 b)
		{
			return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		}
	}

	public static class Mathf
	{
		public static float MoveTowards(float current, float target, float maxDelta)
		{
			if (Math.Abs(target - current) <= maxDelta)
			{
				return target;
			}
			return current + Math.Sign(target - current) * maxDelta;
		}

		// A critically damped spring toward the nearest equal angle, solved exactly over one step.
		public static float SmoothDampAngle(float current, float target, ref float currentVelocity, float smoothTime)
		{
			// Unity's SmoothDampAngle approximates the decay with a polynomial and clamps speed
			// and overshoot; this one uses exact Exp, takes no maxSpeed and never clamps.
			float change = ((current - target) % 360f + 540f) % 360f - 180f;
			float omega = 2f / smoothTime;
			float temp = (currentVelocity + omega * change) * Time.deltaTime;
			float decay = (float)Math.Exp(-omega * Time.deltaTime);
			currentVelocity = (currentVelocity - omega * temp) * decay;
			return current - change + (change + temp) * decay;
		}
	}

	public struct Rect
	{
		public float x;

		public float y;

		public float width;

		public float height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public struct Color
	{
		public float r;

		public float g;

		public float b;

		public float a;

		public static Color red => new Color { r = 1f, a = 1f };
	}

	public struct LayerMask
	{
		public int value;
	}

	public static class Random
	{
		private static readonly System.Random random = new System.Random();

		public static int Range(int min, int max)
		{
			return random.Next(min, max);
		}
	}
}
