// Stand-in for UnityEngine.MonoBehaviour: lifecycle messages and coroutines run by the StandInPlayer loop,
// Invoke/InvokeRepeating by name. Message methods are found by name through reflection, as the engine does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;
		internal bool started;
		internal List<Coroutine> coroutines = new List<Coroutine>();

		/// <summary>A copy of the running coroutines; connection threads start coroutines too, so the list is locked.</summary>
		internal Coroutine[] Coroutines { get { lock (coroutines) return coroutines.ToArray(); } }
		private List<KeyValuePair<string, Coroutine>> invokes = new List<KeyValuePair<string, Coroutine>>();

		/// <summary>An instantiated copy starts its own life: not awoken nor started, with no coroutines.</summary>
		internal void ForgetLifecycle()
		{
			awoken = false;
			started = false;
			coroutines = new List<Coroutine>();
			invokes = new List<KeyValuePair<string, Coroutine>>();
		}

		public bool useGUILayout { get; set; }

		internal bool Message(string name) { return Messages.Invoke(this, name, null); }

		internal void AwakeOnce()
		{
			if (awoken) return;
			awoken = true;
			Message("Awake");
			StandInPlayer.Register(this);
		}

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine c = new Coroutine(this, routine);
			lock (coroutines) coroutines.Add(c);
			c.Step();
			return c;
		}

		public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }

		public Coroutine StartCoroutine(string methodName, object value)
		{
			IEnumerator routine = Messages.Call(this, methodName, value) as IEnumerator;
			if (routine == null) return null;
			Coroutine c = StartCoroutine(routine);
			c.methodName = methodName;
			return c;
		}

		public Coroutine StartCoroutine_Auto(IEnumerator routine) { return StartCoroutine(routine); }

		public void StopCoroutine(IEnumerator routine) { foreach (Coroutine c in Coroutines.Where(c => c.routine == routine).ToArray()) c.Stop(); }
		public void StopCoroutine(Coroutine routine) { if (routine != null) routine.Stop(); }
		public void StopCoroutine(string methodName) { foreach (Coroutine c in Coroutines.Where(c => c.methodName == methodName).ToArray()) c.Stop(); }

		public void StopAllCoroutines()
		{
			foreach (Coroutine c in Coroutines) c.Stop();
			invokes.Clear();
		}

		public void Invoke(string methodName, float time) { InvokeRepeating(methodName, time, -1f); }

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Coroutine c = new Coroutine(this, InvokeRoutine(methodName, time, repeatRate));
			invokes.Add(new KeyValuePair<string, Coroutine>(methodName, c));
			lock (coroutines) coroutines.Add(c);
			c.Step();
		}

		private IEnumerator InvokeRoutine(string methodName, float time, float repeatRate)
		{
			if (time > 0f) yield return new WaitForSeconds(time);
			do
			{
				Messages.Invoke(this, methodName, null);
				if (repeatRate < 0f) break;
				yield return new WaitForSeconds(repeatRate);
			} while (true);
			invokes.RemoveAll(p => p.Key == methodName && p.Value.done);
		}

		public void CancelInvoke()
		{
			foreach (KeyValuePair<string, Coroutine> p in invokes.ToArray()) p.Value.Stop();
			invokes.Clear();
		}

		public void CancelInvoke(string methodName)
		{
			foreach (KeyValuePair<string, Coroutine> p in invokes.Where(p => p.Key == methodName).ToArray()) p.Value.Stop();
			invokes.RemoveAll(p => p.Key == methodName);
		}

		public bool IsInvoking(string methodName) { return invokes.Any(p => p.Key == methodName && !p.Value.done); }
		public bool IsInvoking() { return invokes.Any(p => !p.Value.done); }

		public static void print(object message) { Debug.Log(message); }
	}
}
