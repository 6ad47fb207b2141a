// Stand-in for Unity's value types and static services (UnityEngine, Unity 4 API): vectors, time,
// random numbers, prefs, levels, logging, gizmos, screen and keys. Levels are not loaded and
// gizmos not drawn: what was asked is logged.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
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

		public float magnitude
		{
			get { return MathF.Sqrt(x * x + y * y + z * z); }
		}

		public static Vector3 operator +(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator -(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator *(Vector3 a, float d)
		{
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}

		public static float Distance(Vector3 a, Vector3 b)
		{
			return (a - b).magnitude;
		}

		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			float distance = Distance(current, target);
			return distance <= maxDistanceDelta ? target : current + (target - current) * (maxDistanceDelta / distance);
		}

		public override string ToString()
		{
			return "(" + x.ToString("F1") + ", " + y.ToString("F1") + ", " + z.ToString("F1") + ")";
		}
	}

	public struct Quaternion
	{
		System.Numerics.Quaternion q;

		public static Quaternion identity
		{
			get { return new Quaternion { q = System.Numerics.Quaternion.Identity }; }
		}

		/// <summary>
		/// Turns the forward axis (0, 0, 1) to the direction, keeping the up axis upright.
		/// </summary>
		public static Quaternion LookRotation(Vector3 forward)
		{
			float yaw = MathF.Atan2(forward.x, forward.z);
			float pitch = -MathF.Asin(forward.y / forward.magnitude);
			return new Quaternion { q = System.Numerics.Quaternion.CreateFromYawPitchRoll(yaw, pitch, 0) };
		}

		public static Vector3 operator *(Quaternion rotation, Vector3 point)
		{
			System.Numerics.Vector3 v = System.Numerics.Vector3.Transform(new System.Numerics.Vector3(point.x, point.y, point.z), rotation.q);
			return new Vector3(v.X, v.Y, v.Z);
		}
	}

	public struct Color
	{
		public float r;
		public float g;
		public float b;
		public float a;

		public static Color white
		{
			get { return new Color { r = 1, g = 1, b = 1, a = 1 }; }
		}

		public override string ToString()
		{
			return "RGBA(" + r + ", " + g + ", " + b + ", " + a + ")";
		}
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public enum WrapMode { Default = 0, Once = 1, Loop = 2 }

	public enum KeyCode { Escape = 27 }

	/// <summary>
	/// Set by Host.Frame: deltaTime is the frame's length times timeScale; realtimeSinceStartup
	/// advances by the unscaled length.
	/// </summary>
	public class Time
	{
		public static float timeScale = 1;
		public static float deltaTime;
		public static float time;
		public static float realtimeSinceStartup;
	}

	public class Random
	{
		internal static System.Random generator = new System.Random(0);

		public static int Range(int min, int max)
		{
			return max > min ? generator.Next(min, max) : min;
		}

		public static float Range(float min, float max)
		{
			return min + (float)generator.NextDouble() * (max - min);
		}
	}

	public class PlayerPrefs
	{
		internal static Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key)
		{
			return ints.ContainsKey(key) ? ints[key] : 0;
		}

		public static void SetInt(string key, int value)
		{
			ints[key] = value;
		}
	}

	/// <summary>
	/// The host sets the loaded level; LoadLevel and CaptureScreenshot only log what was asked.
	/// </summary>
	public class Application
	{
		public static int loadedLevel;
		public static string loadedLevelName = "";

		public static void LoadLevel(int index)
		{
			Debug.Log("LoadLevel " + index);
		}

		public static void LoadLevel(string name)
		{
			Debug.Log("LoadLevel " + name);
		}

		public static void CaptureScreenshot(string filename, int superSize)
		{
			Debug.Log("CaptureScreenshot " + filename + " " + superSize);
		}
	}

	/// <summary>
	/// Lines go to standard output and to Host.log.
	/// </summary>
	public class Debug
	{
		public static void Log(object message)
		{
			Host.log.Add("" + message);
			Console.WriteLine(message);
		}

		public static void LogError(object message)
		{
			Log("Error: " + message);
		}
	}

	public class Gizmos
	{
		public static Color color;

		public static void DrawSphere(Vector3 center, float radius)
		{
			Debug.Log("Gizmos.DrawSphere " + center + " radius " + radius + " " + color);
		}
	}

	public class Screen
	{
		public static int width = 1280;
		public static int height = 720;
	}

	public class Input
	{
		public static bool GetKey(KeyCode key)
		{
			return Host.held.Contains(key);
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}
}
