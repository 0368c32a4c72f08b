// Stand-in for what the engine and the game do on their own around the plug-in: waking scene objects,
// letting time pass (scheduled invokes, Update calls, the game clock, work handed to the main thread)
// and which keys and buttons are down. Not part of any real API; the host side of the stand-in.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using BepInEx;
using UnityEngine;

public static class Host
{
	private sealed class Scheduled
	{
		public MonoBehaviour m_target;
		public string m_method;
		public double m_next;
		public float m_rate;
	}

	private static readonly List<GameObject> s_live = new List<GameObject>();
	private static readonly List<Scheduled> s_scheduled = new List<Scheduled>();
	internal static readonly HashSet<KeyCode> s_keysDown = new HashSet<KeyCode>();
	internal static readonly HashSet<string> s_buttonsDown = new HashSet<string>();
	internal static readonly HashSet<string> s_buttonsHeld = new HashSet<string>();
	private static readonly Dictionary<(System.Type, string), MethodInfo> s_messages = new Dictionary<(System.Type, string), MethodInfo>();
	private static double s_time;

	/// <summary>
	/// The engine wakes an object in the scene: Awake on each of its components and its children's,
	/// then Update every frame until it is destroyed.
	/// </summary>
	public static void Wake(GameObject gameObject) => SetLive(gameObject, true, "Awake");

	/// <summary>A key pressed this frame (for the next frame that runs).</summary>
	public static void PressKey(KeyCode key) => s_keysDown.Add(key);

	/// <summary>A button pressed this frame (for the next frame that runs).</summary>
	public static void PressButton(string button) => s_buttonsDown.Add(button);

	/// <summary>A button held down, or let go, until told otherwise.</summary>
	public static void HoldButton(string button, bool held)
	{
		if (held)
		{
			s_buttonsHeld.Add(button);
		}
		else
		{
			s_buttonsHeld.Remove(button);
		}
	}

	/// <summary>
	/// Lets time pass in frames of Time.fixedDeltaTime, at least one: the clocks move, scheduled
	/// invokes and work handed to the main thread run, then Update on every woken object. Keys and
	/// buttons pressed count for the first frame only.
	/// </summary>
	public static void Advance(float seconds)
	{
		double end = s_time + seconds;
		do
		{
			s_time += Time.fixedDeltaTime;
			Time.time = (float)s_time;
			if (ZNet.instance != null)
			{
				ZNet.instance.m_netTime += Time.fixedDeltaTime;
			}
			ThreadingHelper.RunQueued();
			foreach (Scheduled scheduled in s_scheduled.ToList())
			{
				if (!scheduled.m_target.gameObject.m_live)
				{
					s_scheduled.Remove(scheduled);
				}
				else if (scheduled.m_next <= s_time + 1E-06)
				{
					scheduled.m_next += scheduled.m_rate;
					Call(scheduled.m_target, scheduled.m_method);
				}
			}
			foreach (GameObject gameObject in s_live.ToList())
			{
				foreach (Component component in gameObject.m_components.ToList())
				{
					if (gameObject.m_live && gameObject.activeSelf)
					{
						Call(component, "Update");
					}
				}
			}
			s_keysDown.Clear();
			s_buttonsDown.Clear();
		}
		while (s_time < end - 1E-06);
	}

	internal static IEnumerable<GameObject> LiveObjects() => s_live;

	internal static void Schedule(MonoBehaviour target, string method, float time, float repeatRate)
		=> s_scheduled.Add(new Scheduled { m_target = target, m_method = method, m_next = s_time + time, m_rate = repeatRate });

	internal static void Unwake(GameObject gameObject)
	{
		if (gameObject.m_live)
		{
			SetLive(gameObject, false, "OnDestroy");
		}
	}

	private static void SetLive(GameObject gameObject, bool live, string message)
	{
		gameObject.m_live = live;
		if (live)
		{
			s_live.Add(gameObject);
		}
		else
		{
			s_live.Remove(gameObject);
		}
		foreach (Component component in gameObject.m_components.ToList())
		{
			Call(component, message);
		}
		foreach (Transform child in gameObject.transform.m_children.ToList())
		{
			SetLive(child.gameObject, live, message);
		}
	}

	/// <summary>Calls a Unity message (Awake, Update, OnDestroy...) the way the engine finds it.</summary>
	internal static void Call(Component component, string method)
	{
		System.Type key = component.GetType();
		if (!s_messages.TryGetValue((key, method), out MethodInfo info))
		{
			for (System.Type type = key; type != null && info == null; type = type.BaseType)
			{
				info = type.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, System.Type.EmptyTypes, null);
			}
			s_messages[(key, method)] = info;
		}
		info?.Invoke(component, null);
	}
}
