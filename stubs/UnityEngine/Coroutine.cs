// Stand-in for UnityEngine coroutines and yield instructions: a coroutine is a stack of enumerators
// stepped once a frame by the StandInPlayer loop; it waits on WaitForSeconds, nested enumerators,
// other coroutines and anything with an isDone (WWW, AsyncOperation).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class WaitForEndOfFrame : YieldInstruction { }

	public sealed class WaitForFixedUpdate : YieldInstruction { }

	public abstract class CustomYieldInstruction : IEnumerator
	{
		public abstract bool keepWaiting { get; }
		public object Current { get { return null; } }
		public bool MoveNext() { return keepWaiting; }
		public void Reset() { }
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal readonly IEnumerator routine;
		internal string methodName;
		internal bool done;
		private readonly MonoBehaviour owner;
		private readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		private float waitUntil;
		private object waitingOn;
		private bool stepping;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine)
		{
			this.owner = owner;
			this.routine = routine;
			stack.Push(routine);
		}

		internal void Stop()
		{
			done = true;
			lock (owner.coroutines) owner.coroutines.Remove(this);
		}

		private bool Waiting()
		{
			if (Time.time < waitUntil) return true;
			if (waitingOn is Coroutine) return !((Coroutine)waitingOn).done;
			if (waitingOn is AsyncOperation) return !((AsyncOperation)waitingOn).isDone;
			if (waitingOn is WWW) return !((WWW)waitingOn).isDone;
			return false;
		}

		/// <summary>
		/// Runs the coroutine up to its next yield that waits. A step asked for while this one runs
		/// (code under its enumerator reaching the frame loop) does nothing: the running step goes on.
		/// </summary>
		internal void Step()
		{
			if (stepping) return;
			stepping = true;
			try { StepUntilWaiting(); }
			finally { stepping = false; }
		}

		private void StepUntilWaiting()
		{
			while (!done && !Waiting())
			{
				waitingOn = null;
				if (stack.Count == 0) { Stop(); return; }
				IEnumerator top = stack.Peek();
				bool more;
				try
				{
					more = top.MoveNext();
				}
				catch (Exception e)
				{
					Debug.LogException(e);
					Stop();
					return;
				}
				if (!more) { if (stack.Count > 0 && stack.Peek() == top) stack.Pop(); continue; }
				object current = top.Current;
				if (current is WaitForSeconds)
				{
					waitUntil = Time.time + ((WaitForSeconds)current).seconds;
					return;
				}
				if (current is Coroutine || current is AsyncOperation || current is WWW)
				{
					waitingOn = current;
					if (Waiting()) return;
					continue;
				}
				if (current is IEnumerator)
				{
					stack.Push((IEnumerator)current);
					continue;
				}
				return;
			}
		}
	}

	public class AsyncOperation : YieldInstruction
	{
		public bool isDone { get; internal set; }
		public float progress { get { return isDone ? 1f : 0f; } }
		public int priority { get; set; }
		public bool allowSceneActivation { get; set; }
	}

	/// <summary>Finds and calls message methods by name, as the engine does for Awake, Start, Update and SendMessage.</summary>
	internal static class Messages
	{
		private const System.Reflection.BindingFlags Flags = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic;

		internal static System.Reflection.MethodInfo Find(Type type, string name, object arg)
		{
			for (Type t = type; t != null; t = t.BaseType)
			{
				foreach (System.Reflection.MethodInfo m in t.GetMethods(Flags | System.Reflection.BindingFlags.DeclaredOnly))
				{
					if (m.Name != name || m.IsGenericMethodDefinition) continue;
					System.Reflection.ParameterInfo[] ps = m.GetParameters();
					if (ps.Length == 0) return m;
					if (ps.Length == 1 && (arg == null ? !ps[0].ParameterType.IsValueType : ps[0].ParameterType.IsInstanceOfType(arg))) return m;
				}
			}
			return null;
		}

		internal static object Call(object target, string name, object arg)
		{
			System.Reflection.MethodInfo m = Find(target.GetType(), name, arg);
			if (m == null) return null;
			try
			{
				return m.Invoke(target, m.GetParameters().Length == 0 ? null : new[] { arg });
			}
			catch (System.Reflection.TargetInvocationException e)
			{
				Debug.LogException(e.InnerException);
				return null;
			}
		}

		/// <summary>Calls the message; a coroutine it returns is started. False when the target has no such method.</summary>
		internal static bool Invoke(object target, string name, object arg)
		{
			System.Reflection.MethodInfo m = Find(target.GetType(), name, arg);
			if (m == null) return false;
			object result = Call(target, name, arg);
			if (result is IEnumerator && target is MonoBehaviour) ((MonoBehaviour)target).StartCoroutine((IEnumerator)result);
			return true;
		}

		internal static object ShallowCopy(object o)
		{
			return typeof(object).GetMethod("MemberwiseClone", Flags).Invoke(o, null);
		}
	}
}
