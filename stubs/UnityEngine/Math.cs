// A plain stand-in for the Unity engine: vectors, maths, random numbers, the log and the Range
// attribute, with only the members that the game's scripts call.
using System;

namespace UnityEngine {
	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static float Distance (Vector3 a, Vector3 b) {
			return MathF.Sqrt ((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z));
		}

		/// <summary>Moves at most maxDistanceDelta toward target, landing on it once within reach.</summary>
		public static Vector3 MoveTowards (Vector3 current, Vector3 target, float maxDistanceDelta) {
			float distance = Distance (current, target);
			if (distance <= maxDistanceDelta) {
				return target;
			}
			float step = maxDistanceDelta / distance;
			return new Vector3 (current.x + (target.x - current.x) * step, current.y + (target.y - current.y) * step, current.z + (target.z - current.z) * step);
		}
	}

	public static class Mathf {
		public static float Abs (float f) {
			return Math.Abs (f);
		}

		public static int RoundToInt (float f) {
			return (int)Math.Round (f);
		}
	}

	public static class Random {
		private static readonly System.Random generator = new System.Random ();

		/// <summary>An integer from min up to max, max excluded.</summary>
		public static int Range (int min, int max) {
			return generator.Next (min, max);
		}
	}

	public static class Debug {
		public static void Log (object message) {
			Console.WriteLine (message);
		}
	}

	[AttributeUsage (AttributeTargets.Field)]
	public class RangeAttribute : Attribute {
		public RangeAttribute (float min, float max) {
		}
	}
}
