/*
 * Wraps a System.Diagnostics.Stopwatch behind Start, Stop and Restart, and implements IDisposable
 * so that one instance can bound a timed span.
 */
using UnityEngine;
using System;
using System.Diagnostics;


/* Example usage of StatTimeTracker:
 * 
 * using(new StatTimeTracker()) {
 * 
 * }
 */

namespace Wellezo.Casino.Tracking {
	public class StatTimeTracker : IDisposable {
		Stopwatch timer;

		public StatTimeTracker() {
		}

		public void Dispose() {
		}

		public void Start() {
		}
		
		public void Stop() {
		}
		
		public void Restart() {
		}
	}
}
