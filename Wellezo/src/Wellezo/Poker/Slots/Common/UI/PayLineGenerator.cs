/*
 * Builds one PayLine child object for each PayLineModel of the slot machine model. Start
 * subscribes to PayLinesChanged and builds the lines for the current model, and each change calls
 * Initialize again. Initialize copies the models, destroys the lines made before, and asks the
 * prefab loader for the pay line prefab. Its callback then instantiates one line per stored model,
 * shifts it by the node collection's x, and raises PayLinesInitialized. The stored model list is
 * the state shared between Initialize and the callback.
 */
using PrefabManager = Wellezo.Casino.Unity.UnityPrefabLoader;

namespace Wellezo.Poker.Slots.Common.UI
{
	using Wellezo.Casino.Unity;
	using System.Collections.Generic;

	using Wellezo.Poker.Slots.Common.Model;
	
	public partial class PayLineGenerator : SlotsBehavior
	{
		public delegate void PayLinesInitializedHandler(List<PayLine> payLines);
		public delegate void AnimationStoppingHandler();
		public event PayLinesInitializedHandler PayLinesInitialized;
		public event AnimationStoppingHandler StopPayLineAnimations;
		
		/// <summary>
		/// Must be set before lines are added, because AddPayLines reads its transform for every
		/// line.
		/// </summary>
		public PayLineNodePositionCollection nodePositions		= null;
		public string payLinePrefabName		= "PayLine";
		public int payLineReels				= 5;
		public int payLineRows				= 3;
		
		[UnityEngine.HideInInspector]
		public int numberOfColors			= 5;

		private UnityEngine.GameObject		payLinePrefab	= null;
		/// <summary>
		/// A private copy of the models, filled by Initialize and read later by the load callback.
		/// </summary>
		private List<PayLineModel> 			payLineModels	= null;
		private List<PayLine>				_payLines		= null;
		
		public List<PayLine> payLines
		{
			get
			{
				return this._payLines;
			}
			
			private set
			{
				this._payLines = value;	
			}
		}
		
		/// <summary>
		/// Makes a pay line for each line of the machine shown, now and whenever it changes.
		/// </summary>
		public override void Start()
		{
			base.Start();
			// Without a state machine nothing is built here; lines then appear only when
			// Initialize is called directly.
			if (this.stateMachine != null)
			{
				this.stateMachine.slotMachineModel.PayLinesChanged += this.OnPayLinesChanged;
				this.Initialize(this.stateMachine.slotMachineModel.payLines);
			}
		}
		
		public void OnDestroy()
		{
			this.payLineModels = null;
			// Replaces every subscriber with an empty delegate, so listeners are dropped and the
			// event is no longer null.
			this.PayLinesInitialized = delegate { };
		}
		
		private void OnPayLinesChanged(List<PayLineModel> oldPayLines, List<PayLineModel> newPayLines)
		{
			this.Initialize(newPayLines);
		}
		
		private void OnAnimationStoppingAction()
		{
			if (this.StopPayLineAnimations != null)
			{
				this.StopPayLineAnimations();
			}
		}

		/// <summary>
		/// Takes down the pay lines made before.
		/// </summary>
		private void ClearExisting()
		{
			if (this.payLines != null)
			{
				foreach (PayLine payLine in this.payLines)
				{
					Destroy(payLine.gameObject);
				}
			}
			// payLines is a new empty list after this, even on the first call when nothing existed
			// before.
			this.payLines = new List<PayLine>();
		}
		
		public void Initialize(List<PayLineModel> payLineModels)
		{
			if (this.payLineModels == null)
			{
				this.payLineModels = new List<PayLineModel>();
			}
			// Copying into an owned list means later changes to the caller's list cannot alter
			// which lines get built.
			this.payLineModels.Clear();
			if (payLineModels != null)
			{
				this.payLineModels.AddRange(payLineModels);
			}
			
			this.ClearExisting();
			// The lines are created in OnPayLinesLoaded, which receives the prefab from this call.
			PrefabManager.Load(this.payLinePrefabName, this.OnPayLinesLoaded);
		}
		
		private void OnPayLinesLoaded(string name, UnityEngine.Object asset)
		{
			// If the load fails, no lines are made, payLines stays empty and PayLinesInitialized
			// is not raised.
			if (asset == null)
			{
				return;
			}
			this.payLinePrefab = asset as UnityEngine.GameObject;
			this.AddPayLines(this.payLinePrefab);
		}
		
		private void AddPayLines(UnityEngine.GameObject prefab)
		{
			foreach (PayLineModel model in this.payLineModels)
			{
				var pl = this.CreateChild(prefab).GetComponent<PayLine>();
				pl.numColumns = this.payLineReels;
				pl.numRows = this.payLineRows;
				var tp = pl.transform.position;
				// Only x is shifted. For example, a prefab at x 1 with node positions at x -4 is
				// placed at x -3, while y and z keep the prefab's values.
				pl.transform.position = new UnityEngine.Vector3(tp.x + this.nodePositions.transform.position.x, tp.y, tp.z);
				pl.model = model;
				this.payLines.Add(pl);
			}
			// The event fires even when there are no models, and then carries an empty list.
			if (this.PayLinesInitialized != null)
			{
				this.PayLinesInitialized(this.payLines);
			}
		}
	}
}
