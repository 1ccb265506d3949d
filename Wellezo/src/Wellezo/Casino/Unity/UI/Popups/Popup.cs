/*
 * Base class for popups: it holds the layout and queueing preferences read by the displayer and
 * the queues, raises displayed and dismissed notifications to C# listeners and to a PlayMaker FSM,
 * and runs dismissal. Dismiss either goes straight to a teardown coroutine or calls
 * DismissAfterAnimation, a hook for subclasses; the teardown waits for the end of the frame,
 * raises dismissed, removes every listener and destroys the game object. OnLoaded prepares the
 * buttons, FSMs, depth and colliders of a loaded popup.
 */
using System.Collections;
using Wellezo.Casino.Unity;
using Wellezo.Core.Util;
using Wellezo.Core.ZLib;
using UnityEngine;
using System.Collections.Generic;

namespace Wellezo.Casino.Unity.UI.Popups
{
	public abstract partial class Popup : Behavior
	{
		public delegate void ButtonClicked(Popup sender, GameObject button, int buttonIndex);
		public delegate void DisplayedEventHandler(Popup sender, PopupDisplayedEventArgs e);
		public delegate void DismissedEventHandler(Popup sender, PopupDismissedEventArgs e);
		
		/// <summary>
		/// Depth a popup gets in OnLoaded if its depth is still 0 by then.
		/// </summary>
		public const int DefaultPopupDepth = 1000;	
		/// <summary>
		/// Negative so the blocker panel from AddScreenCollider sorts beneath panels at depth 0 or
		/// more.
		/// </summary>
		public const int InputBlockerDepth = -10;

		public const int CancelButtonClicked = -1;
		
		public const string ChannelName = "Popups";
	
		public const string DismissMethodName = "Dismiss";
		
		/// <summary>
		/// The blocker is 10% larger than the screen each way: a 1920x1080 screen gives 2112x1188
		/// after truncation to int.
		/// </summary>
		private const float ScreenBlockerSizeMultiplier = 1.1f;
		
		public enum StorePreference 
		{
			Discard,
			Store
		}
		
		public enum TransitionBehavior
		{
			KeepDisplaying,
    		UseStorePreference
		};

		public enum WaitBehavior
		{
			Wait,          // TRUE: Wait for others
       		Immediate      // FALSE: I am a baller. I shouldn't have to wait
		};

		public enum PopupDismissAction
		{
			DismissImmediately,
			PlayAnimationBeforeDismiss
		}
		
		public enum PopupDismissType
		{
			BlockScreen,
		    DismissOnScreenClick,
		    NonBlocking
		};
		
		public PlayMakerFSM fsm;

		public string popupName;
		
		/// <summary>
		/// Set through SetZTrackPhylum, which the displayer calls with the context identifier;
		/// Start falls back to "Popups" only when nothing was set before it runs.
		/// </summary>
		protected string triggerPhylum;

		/// <summary>
		/// PopupQueue hands out Immediate popups ahead of waiting ones, and OnLoaded activates
		/// Button3D and Hover children only for Wait; PopupManager resets restored popups to Wait.
		/// </summary>
		public WaitBehavior waitBehavior = WaitBehavior.Wait;
		
		/// <summary>
		/// Read by PopupQueue.StoreAll on a context switch: Store hands the popup to PopupManager
		/// under the current context, Discard calls Discard.
		/// </summary>
		public StorePreference storePreference = StorePreference.Discard;

		public TransitionBehavior transitionBehavior = TransitionBehavior.KeepDisplaying;

		public GameObject backgroundGameObject;
		
		/// <summary>
		/// PopupDisplayer.EnqueuePopup puts the popup in the collection with an equal tag, or in
		/// the default collection when none matches.
		/// </summary>
		public string collectionTag;

		/// <summary>
		/// Overwritten from the matching collection on enqueue; PopupDisplayer gives priority 0
		/// depth 50 and any other value depth 10, and PopupManager.TransitionPopup displays at once
		/// for 0 but holds other popups for the next context.
		/// </summary>
		public int collectionPriority;
		
		/// <summary>
		/// Matched by PopupContext and the policies against the tags they watch; PopupContext
		/// treats null as no tags.
		/// </summary>
		public string[] descriptorTags;
		
		/// <summary>
		/// Any value other than NonBlocking makes OnLoaded add the full-screen blocker.
		/// </summary>
		public PopupDismissType dismissType = PopupDismissType.BlockScreen;
		
		/// <summary>
		/// Dismiss() passes this to DismissWithAction: immediate teardown, or the
		/// DismissAfterAnimation hook.
		/// </summary>
		public PopupDismissAction dismissAction = PopupDismissAction.DismissImmediately;

		/// <summary>
		/// UpdateDepth copies this onto the child panels; the displayer sets it before Display, and
		/// OnLoaded replaces 0 with DefaultPopupDepth.
		/// </summary>
		public int depth;

		protected bool momentaryPopup;
		
		public UILabel bodyLabel;
		
		public UILabel titleLabel;
		
		private Dictionary<string, string> metadata = new Dictionary<string, string>();
		
		public event DisplayedEventHandler displayed;
		public event DismissedEventHandler dismissed;
		
		/// <summary>
		/// Set true by OnBackgroundLoaded and not cleared anywhere in this class.
		/// </summary>
		public bool isDisplaying { get; private set; }
		/// <summary>
		/// Set in OnDestroy so PopupQueue can skip a popup destroyed while still queued, since the
		/// queue keeps its C# reference after Unity destroys the object.
		/// </summary>
		public bool hasBeenDestroyed { get; private set; }

		/// <summary>
		/// Subclasses override these two hooks to supply event arguments; the base versions return
		/// the EmptyInstance fields, which are null, so listeners can receive null arguments.
		/// </summary>
		protected virtual PopupDisplayedEventArgs OnDisplayed()
		{
			return PopupDisplayedEventArgs.EmptyInstance;
		}

		protected virtual PopupDismissedEventArgs OnDismissed()
		{
			return PopupDismissedEventArgs.EmptyInstance;
		}

		protected Popup()
		{
		}

		public virtual void SetMetadata(string key, string value)
		{
			metadata.Set(key, value);
		}
		
		public virtual void SetZTrackPhylum(string phylum)
		{
			triggerPhylum = phylum;
		}
		
		/// <summary>
		/// Overrides must call base.Start, as PopupControlPanel does, or the "Popups" fallback is
		/// lost.
		/// </summary>
		public virtual void Start()
		{
			if (triggerPhylum == null)
			{
				triggerPhylum = "Popups";
			}
		}

		/// <summary>
		/// hasBeenDestroyed is set only here, so overrides need to call base.OnDestroy, as
		/// PopupControlPanel does.
		/// </summary>
		public virtual void OnDestroy()
		{			
			this.hasBeenDestroyed = true;
		}
		
		/// <summary>
		/// C# listeners hear first, then the FSM gets POPUP_DISPLAYED; the arguments are built once
		/// and shared by every listener.
		/// </summary>
		protected virtual void NotifyDisplay()
		{
			// MARK: Notify internal Popup system display has hit
			PopupDisplayedEventArgs args = OnDisplayed();
			if (displayed != null)
			{
				displayed(this, args);
			}
			
			// MARK: Notify PlayMaker thing also
			if (fsm != null)
			{
				fsm.SendEvent("POPUP_DISPLAYED");
			}
		}
		
		/// <summary>
		/// Reached through Disable from both Discard and the teardown coroutine; PopupControlPanel
		/// adds its controller call and broadcast after this base work.
		/// </summary>
		protected virtual void NotifyDismiss()
		{
			// MARK: Notify internal Popup system display has hit
			PopupDismissedEventArgs args = OnDismissed();
			if (dismissed != null)
			{
				dismissed(this, args);
			}
			
			// MARK: Notify PlayMaker thing also
			if (fsm != null)
			{
				fsm.SendEvent("POPUP_DISMISSED");
			}
		}
		
		/// <summary>
		/// Only raises the displayed notifications and sets no state of its own; PopupDisplayer
		/// applies depth and phylum before calling it.
		/// </summary>
		public void Display()
		{
			// Notify after it's all loaded up
			NotifyDisplay();
		}
		
		public virtual void BackButtonPressed()
		{
		}
		
		/// <summary>
		/// Called by DismissPopupOnTimer; the base treats a timeout like any other Dismiss.
		/// </summary>
		public virtual void DismissOnTimer()
		{
			Dismiss();
		}
		
		public void Dismiss()
		{
			DismissWithAction(dismissAction);
		}
		
		/// <summary>
		/// The parameter shadows the field, so callers can bypass the configured action;
		/// PopupControlPanel passes DismissImmediately after its hide animation so the animation is
		/// not started again.
		/// </summary>
		public void DismissWithAction(PopupDismissAction dismissAction)
		{
			switch (dismissAction) {
			case PopupDismissAction.DismissImmediately:
				DismissImmediately();
				break;
			case PopupDismissAction.PlayAnimationBeforeDismiss:
				DismissAfterAnimation();
				break;
			}	
		}
		
		/// <summary>
		/// Reapplies depth and, two seconds later, sends a Dismiss broadcast; unlike the
		/// listener-notifying variant it neither raises dismissed nor destroys the object.
		/// </summary>
		public void OnFsmDismissComplete()
		{
			Debug.Log("OnDismissCompletr");
			UpdateDepth();
			
			// Tell any potential stack this popup is done		
			StartCoroutine(DismissDelayCoroutine());
		}

		/// <summary>
		/// Reapplies depth and starts the teardown coroutine; DismissImmediately ends up here as
		/// well.
		/// </summary>
		public void OnFsmDismissCompleteNotifyListeners()
		{
			Debug.Log("OnFsmDismissCompleteNotifyListeners");
			UpdateDepth();
			
			StartCoroutine(DestroyNotifyAndDiscardCoroutine());
		}

		private void DismissImmediately()
		{
			UpdateDepth();
			
			OnFsmDismissCompleteNotifyListeners();
		}
		
		/// <summary>
		/// The base version only reapplies depth; PopupControlPanel overrides it to play the hide
		/// animation and then dismiss immediately.
		/// </summary>
		protected virtual void DismissAfterAnimation()
		{
			UpdateDepth();
		}

		/// <summary>
		/// Used by PopupQueue and PopupDisplayer for popups that will not be shown; it only raises
		/// the dismissed notifications and leaves the object in the scene.
		/// </summary>
		public void Discard()
		{
			// Discard functionality is up to child classes.
			// The popup will just disable for now
			Disable();
		}
		
		public void Disable()
		{
			NotifyDismiss();
		}
				
		/// <summary>
		/// AddBackgroundCollider in OnLoaded uses the reference stored here, so the background gets
		/// its collider only if this ran first.
		/// </summary>
		public void OnBackgroundLoaded(GameObject background)
		{
			// Called after loading the background in the main composite prefab
			backgroundGameObject = background;

			isDisplaying = true;
		}
		
		// MARK - Generally non-public methods
		private void AddScreenCollider()
		{
			// NGUITools.AddChild creates the blocker as a child on this object's layer; the widget
			// sets its centered size, its own panel puts it at InputBlockerDepth, and the
			// BoxCollider lets it receive input.
			GameObject screenBlocker = NGUITools.AddChild(this.gameObject);
			
			UIWidget screenBlockerWidget = screenBlocker.AddComponent<UIWidget>();
			if (screenBlockerWidget != null)
			{
				screenBlockerWidget.rawPivot = UIWidget.Pivot.Center;
				screenBlockerWidget.width = (int)(Screen.width * ScreenBlockerSizeMultiplier);
				screenBlockerWidget.height = (int)(Screen.height * ScreenBlockerSizeMultiplier);
			}

			UIPanel screenBlockerPanel = screenBlocker.AddComponent<UIPanel>();
			if (screenBlockerPanel != null)
			{
				screenBlockerPanel.depth = InputBlockerDepth;
				screenBlockerPanel.anchorOffset = true;
				screenBlocker.transform.localPosition = Vector3.zero;
			}
			
			Collider screenBlockerCollider = screenBlocker.AddComponent<BoxCollider>();
			if (screenBlockerCollider != null)
			{
				screenBlocker.transform.localPosition = Vector3.zero;
			}
		}
		
		private void AddBackgroundCollider()
		{
			if (this.backgroundGameObject != null)
			{
				Collider backgroundCollider = this.backgroundGameObject.AddComponent<BoxCollider>();
				if (backgroundCollider != null)
				{
					this.backgroundGameObject.transform.localPosition = Vector3.zero;	
				}	
			}
		}

		/// <summary>
		/// Sets every active UIPanel below the popup to this popup's depth, replacing whatever
		/// depths the panels had individually.
		/// </summary>
		private void UpdateDepth()
		{
			// Handle internal depth setting
			UIPanel[] panels = GetComponentsInChildren<UIPanel>();
			if (panels != null)
			{
				foreach (UIPanel panel in panels)
				{
					panel.depth = this.depth;
				}
			}
		}
		
		private IEnumerator DismissDelayCoroutine()
		{
            //Delay for two seconds before hiding the popup
            yield return new WaitForSeconds(2.0f);

            //Broadcast a message to the parent so that all other popups that are waiting can activate
            Broadcast("Dismiss");
		}

		/// <summary>
		/// Waits for the end of the frame, then raises dismissed through Disable, removes each
		/// listener and destroys the object; PopupDisplayer reacts to the dismissed event by
		/// clearing its slot and showing the next popup.
		/// </summary>
		private IEnumerator DestroyNotifyAndDiscardCoroutine()
		{
			yield return new WaitForEndOfFrame();

			Disable();
		
			// Listeners are removed while iterating a copy taken beforehand, since each removal
			// replaces the delegate held in dismissed.
			DismissedEventHandler dismissedCopy = dismissed;
			if (dismissedCopy != null)
			{
				foreach (DismissedEventHandler dismissedListener in dismissedCopy.GetInvocationList())
				{
					dismissed -= dismissedListener;
				}
			}
			
			//Destroy the game object
			Destroy(gameObject);
		}

		/// <summary>
		/// Prepares a freshly loaded popup: Button3D and Hover children are activated only for Wait
		/// popups, every child FSM is enabled, a zero depth becomes the default, and the blocker
		/// and background colliders are added.
		/// </summary>
		private void OnLoaded()
		{
			Button3D[] button3Ds = gameObject.GetComponentsInChildren<Button3D>();
			
			foreach (Button3D button3D in button3Ds)
			{
				button3D.isActive = waitBehavior == WaitBehavior.Wait;	
			}
			
			Hover[] hovers = gameObject.GetComponentsInChildren<Hover>();
			
			foreach (Hover hover in hovers)
			{
				hover.isActive = waitBehavior == WaitBehavior.Wait;	
			}
			
			// Start playmaker again
			PlayMakerFSM[] fsms = gameObject.GetComponentsInChildren<PlayMakerFSM>(true);
			foreach (PlayMakerFSM fsm in fsms)
			{
				fsm.enabled = true;
			}

			// Determine final depth
			if (depth == 0)
			{
				// A depth still 0 here means none was assigned, so 1000 is used; it reaches the
				// panels on the next UpdateDepth.
				depth = DefaultPopupDepth;
			}
			
			// BlockScreen and DismissOnScreenClick both get the blocker; NonBlocking popups get
			// none.
			if (dismissType != Popup.PopupDismissType.NonBlocking)
			{
				AddScreenCollider();
			}
			
			AddBackgroundCollider();
		}
	}
}
