using System;

namespace Economy
{

	public static class WindowsInAppPurchaseDispatcher
	{
		private static Action<Action> mInvokeOnUIThread;
		private static Action<Action> mInvokeOnAppThread;
		public static Action<Action> InvokeOnUIThread {
			get { return mInvokeOnUIThread; }
			set { mInvokeOnUIThread = value; }
		}
		public static Action<Action> InvokeOnAppThread {
			get { return mInvokeOnAppThread; }
			set { mInvokeOnAppThread = value; }
		}

		/// <summary>
		/// Runs the action through the given invoker, or here when the app has set none.
		/// </summary>
		internal static void Run(Action<Action> invoker, Action action)
		{
			if (invoker != null) {
				invoker(action);
			} else {
				action();
			}
		}
	}

}
