using System;

namespace Economy
{

	public static class WindowsInAppPurchaseDispatcher
	{
		private static Action<Action> mInvokeOnUIThread;
		private static Action<Action> mInvokeOnAppThread;
		public static Action<Action> InvokeOnUIThread {
			set { }
		}
		public static Action<Action> InvokeOnAppThread {
			set { }
		}
	}

}
