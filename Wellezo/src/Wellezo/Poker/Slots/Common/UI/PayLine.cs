/*
 * Abstract pay line whose subclass reports through isLineActive whether it is lit; Update polls
 * that each frame and raises Activated or Deactivated only on a change. PayOut, Hide and Display
 * raise their own events, and assigning model subscribes that model's handlers to four of the
 * events, but not Displayed.
 */
namespace Wellezo.Poker.Slots.Common.UI
{
	using Wellezo.Casino.Unity;
	using Wellezo.Poker.Slots.Common.Model;
	
	public abstract class PayLine : Behavior
	{
		public int numRows;
		public int numColumns;
		
		/// <summary>
		/// Starts false, so a line already active at its first Update raises Activated once.
		/// </summary>
		protected bool previouslyActive = false;
		
		public delegate void ActivatedHandler();
		public delegate void DeactivatedHandler();
		public delegate void DisplayHandler();
		public delegate void PayingOutHandler();
		public delegate void StoppedHandler(PayLine payline);
		public event ActivatedHandler Activated;
		public event DeactivatedHandler Deactivated;
		public event PayingOutHandler PayingOut;
		public event DisplayHandler Displayed;
		public event StoppedHandler Stopped;
		
		private PayLineModel internalModel = null;
		public PayLineModel model
		{
			get
			{
				return this.internalModel;
			}
			
			set
			{
				// Unhooks the old model before storing the new one, so a replaced model stops
				// receiving events; assigning null just detaches.
				if (this.internalModel != null)
				{
					this.Activated -= this.internalModel.OnActivated;
					this.Deactivated -= this.internalModel.OnDeactivated;
					this.PayingOut -= this.internalModel.OnPayingOut;
					this.Stopped -= this.internalModel.OnStopped;
				}
				
				this.internalModel = value;
				
				if (this.internalModel != null)
				{
					this.Activated += this.internalModel.OnActivated;
					this.Deactivated += this.internalModel.OnDeactivated;
					this.PayingOut += this.internalModel.OnPayingOut;
					this.Stopped += this.internalModel.OnStopped;
				}
			}
		}

		protected abstract bool isLineActive
		{
			get;
		}
		
		protected virtual void OnDestroy()
		{
			// Clearing model first unhooks it, then each event becomes an empty delegate, dropping
			// all other subscribers.
			this.model = null;
			this.Activated		= delegate { };
			this.Deactivated	= delegate { };
			this.PayingOut		= delegate { };
			this.Displayed		= delegate { };
			this.Stopped		= delegate { };
		}
		
		public void Update()
		{
			// Only transitions fire: false to true raises Activated, true to true raises nothing.
			if (this.previouslyActive != this.isLineActive)
			{
				if (this.isLineActive)
				{
					if (this.Activated != null) 
					{
						this.Activated();
					}
				}
				else
				{
					if (this.Deactivated != null)
					{
						this.Deactivated();
					}
				}
				
			}
			
			this.previouslyActive = this.isLineActive;
		}
		
		public void PayOut()
		{
			if (this.PayingOut != null)
			{
				this.PayingOut();
			}
		}
		
		public void Hide()
		{
			if (this.Stopped != null)
			{
				// Passes itself so a subscriber to several lines knows which one stopped.
				this.Stopped(this);
			}
		}
		
		public void Display()
		{
			if (this.Displayed != null)
			{
				this.Displayed();
			}
		}
	}
}
