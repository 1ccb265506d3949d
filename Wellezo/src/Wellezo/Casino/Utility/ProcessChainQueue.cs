using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Wellezo.Casino.Utility
{
	/// <summary>
	/// What a process hands its listeners when it ends.
	/// </summary>
	public class ProcessEvent
	{
		public ProcessEvent(TimerProcess process)
		{
			this.process = process;
		}

		public TimerProcess process { get; private set; }
	}

	/// <summary>
	/// A wait of some milliseconds for a requester; onSuccess runs when it is over, unless it was removed first.
	/// </summary>
	public class TimerProcess
	{
		public delegate void ProcessEventHandler(ProcessEvent evt);

		public event ProcessEventHandler onSuccess;

		public TimerProcess(int milliseconds, object requester)
		{
			this.milliseconds = milliseconds;
			this.requester = requester;
		}

		public int milliseconds { get; private set; }

		public object requester { get; private set; }

		internal void Succeed()
		{
			if (this.onSuccess != null)
			{
				this.onSuccess(new ProcessEvent(this));
			}
		}
	}

	/// <summary>
	/// Runs the processes enqueued, each over the frames of the app; a requester's processes can be removed.
	/// </summary>
	public static class ProcessChainQueue
	{
		private static readonly List<TimerProcess> running = new List<TimerProcess>();

		public static void Enqueue(TimerProcess process)
		{
			running.Add(process);
			CasinoApp.Instance.features.StartCoroutine(Run(process));
		}

		public static void Remove(object requester)
		{
			running.RemoveAll(process => process.requester == requester);
		}

		private static IEnumerator Run(TimerProcess process)
		{
			yield return new WaitForSeconds(process.milliseconds / 1000f);
			if (running.Remove(process))
			{
				process.Succeed();
			}
		}
	}

	public partial class CasinoUtility
	{
		/// <summary>
		/// The time of the given seconds as the timer processes count it (milliseconds), at least one.
		/// </summary>
		private static int CalculateMillisecondsFromSeconds(float seconds)
		{
			return Mathf.Max(1, (int)(seconds * ScientificConstants.MillisecondsInASecond));
		}
	}
}
