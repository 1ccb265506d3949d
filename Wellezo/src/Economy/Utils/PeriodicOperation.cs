/*
 * The economy manager's repeated jobs: syncing the player, saving and sending transactions, and
 * sending counters and tracking events, each run every given number of milliseconds until stopped.
 */
using System;
using System.Threading;

namespace Economy.Utils {
	public class PeriodicOperation {
		private readonly Action operation;
		private Timer timer;

		public PeriodicOperation(Action operation) {
			this.operation = operation;
		}

		public void Start(long intervalMilliseconds) {
			Stop();
			if (intervalMilliseconds > 0) {
				timer = new Timer(delegate { operation(); }, null, intervalMilliseconds, intervalMilliseconds);
			}
		}

		public void Stop() {
			if (timer != null) {
				timer.Dispose();
				timer = null;
			}
		}
	}

	public class PeriodicSync : PeriodicOperation {
		public PeriodicSync(Action operation) : base(operation) {}
	}

	public class PeriodicTransactionSave : PeriodicOperation {
		public PeriodicTransactionSave(Action operation) : base(operation) {}
	}

	public class PeriodicTransactionSender : PeriodicOperation {
		public PeriodicTransactionSender(Action operation) : base(operation) {}
	}

	public class PeriodicCounterSender : PeriodicOperation {
		public PeriodicCounterSender(Action operation) : base(operation) {}
	}

	public class PeriodicEventSender : PeriodicOperation {
		public PeriodicEventSender(Action operation) : base(operation) {}
	}
}
