// Stand-in for the Unity player's frame loop (not a Unity API): the host and the tests call Frame() or
// Run() to deliver Start, Update and LateUpdate, step coroutines, and finish destroys and level loads.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace UnityEngine
{
	public static class StandInPlayer
	{
		private static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		private static readonly List<KeyValuePair<float, Action>> scheduled = new List<KeyValuePair<float, Action>>();
		private static readonly List<Action> mainThreadQueue = new List<Action>();

		internal static void Register(MonoBehaviour mb) { lock (behaviours) behaviours.Add(mb); }

		internal static void Schedule(float delay, Action action) { lock (scheduled) scheduled.Add(new KeyValuePair<float, Action>(Time.time + delay, action)); }

		/// <summary>Queues work from another thread to run on the loop's thread at the next frame.</summary>
		public static void Post(Action action) { lock (mainThreadQueue) mainThreadQueue.Add(action); }

		public static bool quitRequested { get; internal set; }

		/// <summary>One frame: Start for new behaviours, Update, coroutines, LateUpdate, then timed work.</summary>
		public static void Frame()
		{
			Time.BeginFrame();
			Action[] posted;
			lock (mainThreadQueue) { posted = mainThreadQueue.ToArray(); mainThreadQueue.Clear(); }
			foreach (Action a in posted) a();
			MonoBehaviour[] live;
			lock (behaviours) { behaviours.RemoveAll(b => b.destroyed); live = behaviours.ToArray(); }
			foreach (MonoBehaviour mb in live)
			{
				if (!mb.started && mb.isActiveAndEnabled && !mb.destroyed)
				{
					mb.started = true;
					mb.Message("Start");
				}
			}
			foreach (MonoBehaviour mb in live) if (mb.started && mb.isActiveAndEnabled) mb.Message("Update");
			foreach (MonoBehaviour mb in live)
			{
				if (!mb.gameObject || !mb.gameObject.activeInHierarchy) continue;
				foreach (Coroutine c in mb.Coroutines) c.Step();
			}
			foreach (MonoBehaviour mb in live) if (mb.started && mb.isActiveAndEnabled) mb.Message("LateUpdate");
			KeyValuePair<float, Action>[] dueNow;
			lock (scheduled) { dueNow = scheduled.Where(p => p.Key <= Time.time).ToArray(); scheduled.RemoveAll(dueNow.Contains); }
			foreach (KeyValuePair<float, Action> due in dueNow) due.Value();
		}

		/// <summary>Runs frames until the condition holds, the app quits or the time runs out; true when the condition held.</summary>
		public static bool Run(Func<bool> until, float seconds)
		{
			float end = Time.realtimeSinceStartup + seconds;
			while (Time.realtimeSinceStartup < end && !quitRequested)
			{
				Frame();
				if (until != null && until()) return true;
				Thread.Sleep(1000 / 60);
			}
			return false;
		}

		/// <summary>Sends a message to every live behaviour, as the player does for OnApplicationPause and OnApplicationQuit.</summary>
		public static void SendToAll(string message, object arg)
		{
			MonoBehaviour[] all;
			lock (behaviours) all = behaviours.ToArray();
			foreach (MonoBehaviour mb in all) if (!mb.destroyed) Messages.Invoke(mb, message, arg);
		}

		/// <summary>Puts an asset where Resources.Load finds it (the player has none of its own).</summary>
		public static void AddAsset(string path, Object asset) { Resources.assets[path] = asset; }

		/// <summary>Destroys every object and forgets all state, so that a test can start the app again.</summary>
		public static void Reset()
		{
			Resources.assets.Clear();
			foreach (GameObject go in GameObject.All) if (go.transform.parent == null) go.DestroyNow();
			lock (behaviours) behaviours.Clear();
			lock (scheduled) scheduled.Clear();
			lock (mainThreadQueue) mainThreadQueue.Clear();
			quitRequested = false;
		}

		internal static void LoadLevel()
		{
			foreach (GameObject go in GameObject.All)
			{
				if (go.transform.parent == null && !go.keepOnLoad) go.DestroyNow();
			}
		}
	}
}
