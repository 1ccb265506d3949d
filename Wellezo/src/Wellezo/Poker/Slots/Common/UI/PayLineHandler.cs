namespace Wellezo.Poker.Slots.Common.UI
{
	using HutongGames.PlayMaker;
	using Wellezo.Poker.Slots.Common.Smartfox.Packets.Response;
	using Wellezo.Core.Util;
	
	[UnityEngine.RequireComponent(typeof(PayLineGenerator))]
	[UnityEngine.RequireComponent(typeof(PlayMakerFSM))]
	public partial class PayLineHandler : SlotsBehavior
	{
		private const string LogChannel				= "SlotsDebug";
		
		public PlayMakerFSM			fsm				= null;
		public PayLineGenerator		generator		= null;
		
		public void DisplayWinningLines(int payLineIndex)
		{
			Log.Debug(PayLineHandler.LogChannel, "DisplayWinningLines: payLineIndex = {0}", payLineIndex);

			fsm.FsmVariables.GetFsmInt("paylineIndex").Value += 1;

			//I don't like having to break this off into its own coroutine, however I have tried every which way to try to have
			//PlayMaker fsms properly stop / delay for slot tumbling symbols and they all fail. Coroutines are the last resort method :(
			StopAllCoroutines();
			StartCoroutine(displayWinningLinesDelayed(payLineIndex));
		}

		/// <summary>
		/// Shows the pay line of the index and pays it out, a frame after the call, so that the reels
		/// have landed.
		/// </summary>
		private System.Collections.IEnumerator displayWinningLinesDelayed(int payLineIndex)
		{
			yield return null;
			PayLine payLine = generator.payLines[payLineIndex];
			payLine.Stopped += OnPaylineStopped;
			payLine.Display();
			payLine.PayOut();
		}

		private void OnPaylineStopped(PayLine payline)
		{
			payline.Stopped -= OnPaylineStopped;
		}
	}
}
