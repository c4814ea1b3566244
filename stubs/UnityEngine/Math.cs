// Stand-in for the Unity engine: vectors, Mathf and Random with Unity's ranges.
using System.Globalization;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x;
		public float y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
	}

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

		public float magnitude { get { return (float) System.Math.Sqrt(x * x + y * y + z * z); } }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }

		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }

		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

		/// <summary>t is clamped to 0..1.</summary>
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
		{
			t = Mathf.Clamp(t, 0, 1);
			return a + (b - a) * t;
		}

		public override string ToString()
		{
			return string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
		}
	}

	/// <summary>
	/// Empty here, unlike Unity's Quaternion, which has x, y, z, w and rotations.
	/// </summary>
	public struct Quaternion
	{
	}

	public static class Mathf
	{
		public const float Infinity = float.PositiveInfinity;

		/// <summary>Halves go to the even number.</summary>
		public static float Round(float f) { return (float) System.Math.Round(f); }

		public static float Clamp(float value, float min, float max) { return value < min ? min : value > max ? max : value; }
	}

	public static class Random
	{
		/// <summary>
		/// Seeded with 0, so every run repeats one sequence, whereas Unity seeds differently at
		/// start.
		/// </summary>
		static System.Random generator = new System.Random(0);

		public static int seed { set { generator = new System.Random(value); } }

		public static float value { get { return (float) generator.NextDouble(); } }

		/// <summary>max is excluded; when max is below min the result lies in (max, min].</summary>
		public static int Range(int min, int max)
		{
			if (max < min)
				return min - generator.Next(min - max);
			return max == min ? min : min + generator.Next(max - min);
		}
	}
}
