// Stand-in for the BepInEx plug-in loader: the plug-in base class and attribute, its paths, its log
// sources and the main-thread helper. Only the members OdinMounts and its library replacements call.
using System;
using System.Collections.Concurrent;
using System.ComponentModel;
using System.IO;
using System.Threading;
using BepInEx.Configuration;
using UnityEngine;

namespace BepInEx
{
	[AttributeUsage(AttributeTargets.Class)]
	public class BepInPlugin : Attribute
	{
		public BepInPlugin(string GUID, string Name, string Version)
		{
			this.GUID = GUID;
			this.Name = Name;
			this.Version = new Version(Version);
		}

		public string GUID { get; }
		public string Name { get; }
		public Version Version { get; }
	}

	public abstract class BaseUnityPlugin : MonoBehaviour
	{
		protected BaseUnityPlugin()
		{
			var info = (BepInPlugin)Attribute.GetCustomAttribute(GetType(), typeof(BepInPlugin));
			Config = new ConfigFile(Path.Combine(Paths.ConfigPath, info.GUID + ".cfg"), false);
		}

		public ConfigFile Config { get; }
	}

	public static class Paths
	{
		/// <summary>BepInEx's config folder, under the working folder as in a game install.</summary>
		public static string ConfigPath { get; } = Path.Combine(Environment.CurrentDirectory, "BepInEx", "config");
	}

	/// <summary>
	/// Hands work from other threads to the main thread, where it runs as the host lets time pass.
	/// </summary>
	public sealed class ThreadingHelper : ISynchronizeInvoke
	{
		private static readonly ConcurrentQueue<Action> s_queue = new ConcurrentQueue<Action>();
		private static readonly Thread s_mainThread = Thread.CurrentThread;

		public static ISynchronizeInvoke SynchronizingObject { get; } = new ThreadingHelper();

		public bool InvokeRequired => Thread.CurrentThread != s_mainThread;

		public IAsyncResult BeginInvoke(Delegate method, object[] args)
		{
			s_queue.Enqueue(() => method.DynamicInvoke(args));
			return null;
		}

		public object EndInvoke(IAsyncResult result) => throw new NotSupportedException("The stand-in does not wait for queued work.");

		public object Invoke(Delegate method, object[] args) => throw new NotSupportedException("The stand-in does not wait for queued work.");

		internal static void RunQueued()
		{
			while (s_queue.TryDequeue(out Action action))
			{
				action();
			}
		}
	}
}

namespace BepInEx.Logging
{
	public static class Logger
	{
		public static ManualLogSource CreateLogSource(string sourceName) => new ManualLogSource(sourceName);
	}

	public class ManualLogSource
	{
		public ManualLogSource(string sourceName) => SourceName = sourceName;

		public string SourceName { get; }

		public void LogDebug(object data) => Console.WriteLine($"[Debug  :{SourceName}] {data}");
		public void LogError(object data) => Console.WriteLine($"[Error  :{SourceName}] {data}");
	}
}
