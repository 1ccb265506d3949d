using System.Collections.Generic;

namespace Wellezo.Casino.Unity.UI.Popups
{
	/// <summary>
	/// The requests for modal input (popups that wait for the user) and who holds them back: while any requester
	/// blocks them, modal input is blocked.
	/// </summary>
	public class ModalStackController
	{
		private readonly HashSet<object> blockers = new HashSet<object>();

		public bool isModalInputBlocked
		{
			get { return blockers.Count > 0; }
		}

		public void BlockRequestForModalInput(object requester)
		{
			blockers.Add(requester);
		}

		public void UnblockRequestForModalInput(object requester)
		{
			blockers.Remove(requester);
		}
	}
}
