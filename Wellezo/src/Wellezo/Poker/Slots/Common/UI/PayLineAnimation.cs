/*
 * Base for every pay line animation. On Start it subscribes to four events of its PayLine.
 * Displayed and Activated both read activatedBehavior, Deactivated reads deactivatedBehavior, and
 * PayingOut reads payingOutBehavior. Each setting is routed to one of the abstract PlayOnce,
 * PlayLoop or Stop methods that subclasses supply. OnDestroy removes the same four handlers.
 */
namespace Wellezo.Poker.Slots.Common.UI
{
	using Wellezo.Casino.Unity;

	public abstract class PayLineAnimation : Behavior
	{
		public PayLineAnimationDisplaySettings displaySettings;
		public PayLine payLine;
		public PayLineNodePositionCollection nodePositions;

		protected abstract void PlayOnce();
		protected abstract void PlayLoop();
		protected abstract void Stop();

		/// <summary>
		/// payLine must be assigned before Start runs, because it is dereferenced here without a
		/// check.
		/// </summary>
		protected virtual void Start()
		{
			this.payLine.Displayed += this.OnDisplay;
			this.payLine.Activated += this.OnActivated;
			this.payLine.Deactivated += this.OnDeactivated;
			this.payLine.PayingOut += this.OnPayingOut;

		}

		protected virtual void OnDestroy()
		{
			// The check lets an object whose payLine was never set be destroyed without error.
			if (this.payLine != null)
			{
				this.payLine.Displayed -= this.OnDisplay;
				this.payLine.Activated -= this.OnActivated;
				this.payLine.Deactivated -= this.OnDeactivated;
				this.payLine.PayingOut -= this.OnPayingOut;
			}
		}

		private void DoPayLineAction(PayLineAnimationDisplaySettings.DisplayBehavior behavior)
		{
			// DisplayBehavior.Start maps to PlayLoop. None, like any other value, falls to default
			// and does nothing.
			switch (behavior)
			{
				case PayLineAnimationDisplaySettings.DisplayBehavior.PlayOnce:
					this.PlayOnce();
					break;
				case PayLineAnimationDisplaySettings.DisplayBehavior.Start:
					this.PlayLoop();
					break;
				case PayLineAnimationDisplaySettings.DisplayBehavior.Stop:
					this.Stop();
					break;
				default:
					break;
			}
		}

		private void OnDisplay()
		{
			// A display runs the same behavior as an activation, so activatedBehavior governs both
			// events.
			this.DoPayLineAction(this.displaySettings.activatedBehavior);
		}

		private void OnActivated()
		{
			this.DoPayLineAction(this.displaySettings.activatedBehavior);
		}

		private void OnDeactivated()
		{
			this.DoPayLineAction(this.displaySettings.deactivatedBehavior);
		}

		private void OnPayingOut()
		{
			this.DoPayLineAction(this.displaySettings.payingOutBehavior);
		}
	}

	/// <summary>
	/// Per-event choice of what a PayLineAnimation does, serialized so it can be set in the
	/// inspector.
	/// </summary>
	[System.Serializable]
	public class PayLineAnimationDisplaySettings
	{
		public enum DisplayBehavior
		{
			None,
			PlayOnce,
			Start,
			Stop
		}

		[UnityEngine.SerializeField] public PayLineAnimationDisplaySettings.DisplayBehavior activatedBehavior;

		[UnityEngine.SerializeField] public PayLineAnimationDisplaySettings.DisplayBehavior deactivatedBehavior;

		[UnityEngine.SerializeField] public PayLineAnimationDisplaySettings.DisplayBehavior payingOutBehavior;

		public PayLineAnimationDisplaySettings(PayLineAnimationDisplaySettings.DisplayBehavior activated, PayLineAnimationDisplaySettings.DisplayBehavior deactivated, PayLineAnimationDisplaySettings.DisplayBehavior payingOut)
		{
			this.activatedBehavior = activated;
			this.deactivatedBehavior = deactivated;
			this.payingOutBehavior = payingOut;
		}
	}
}
