// Stand-in for Unity's engine (UnityEngine): vectors, maths, time, input, logging and asset bundles.
// Only the members OdinMounts and its library replacements call.
using System;
using System.Collections.Generic;
using System.IO;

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

		public static Vector3 zero => new Vector3(0f, 0f, 0f);

		public void Normalize()
		{
			float length = (float)Math.Sqrt(x * x + y * y + z * z);
			this = length > 1E-05f ? new Vector3(x / length, y / length, z / length) : zero;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

		public override string ToString() => $"({x:0.00}, {y:0.00}, {z:0.00})";
	}

	/// <summary>
	/// Holds its Euler angles: the stand-in only turns things about their axes.
	/// </summary>
	public struct Quaternion
	{
		public Vector3 eulerAngles;

		public static Quaternion identity => default;

		public static Quaternion Euler(float x, float y, float z) => new Quaternion { eulerAngles = new Vector3(x, y, z) };

		public static Quaternion LookRotation(Vector3 forward)
			=> Euler(0f, Mathf.Repeat((float)(Math.Atan2(forward.x, forward.z) * 180.0 / Math.PI), 360f), 0f);
	}

	public static class Mathf
	{
		public const float Deg2Rad = (float)(Math.PI / 180.0);

		public static float Abs(float f) => Math.Abs(f);
		public static float Sin(float f) => (float)Math.Sin(f);
		public static float Cos(float f) => (float)Math.Cos(f);
		public static float Repeat(float t, float length) => t - (float)Math.Floor(t / length) * length;
	}

	public static class Time
	{
		public static float fixedDeltaTime = 0.02f;
		public static float time { get; internal set; }
	}

	public enum KeyCode
	{
		F,
		Q,
		V,
	}

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key) => Host.s_keysDown.Contains(key);
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message ?? "Null");
	}

	/// <summary>
	/// The art is missing: a bundle holds no assets, and loading one gives an empty GameObject of that
	/// name, the same one each time.
	/// </summary>
	public class AssetBundle : Object
	{
		private static readonly List<AssetBundle> s_loaded = new List<AssetBundle>();
		private readonly Dictionary<string, GameObject> m_assets = new Dictionary<string, GameObject>();

		public static AssetBundle LoadFromStream(Stream stream)
		{
			var bundle = new AssetBundle();
			s_loaded.Add(bundle);
			return bundle;
		}

		public static IEnumerable<AssetBundle> GetAllLoadedAssetBundles() => s_loaded;

		public T LoadAsset<T>(string name) where T : Object
		{
			if (!m_assets.TryGetValue(name, out GameObject asset))
			{
				m_assets[name] = asset = new GameObject(name);
			}
			return asset as T;
		}
	}
}
