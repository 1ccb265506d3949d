/*
 * A singleton that creates popups from prefab names. The public helpers load a named prefab,
 * configure the OneButtonPopup on its root (labels, data keys, a button loaded as a second prefab)
 * and hand the result to a callback; the private CreatePopup core skips a name that is already
 * loading unless multiple loads are allowed, records the name, and can put a loading overlay up
 * first. Only one overlay instance is kept, replaced on each show, and the stat tracker made in
 * the constructor is released by Dispose.
 */
using System;
using System.Collections.Generic;
using Wellezo.Core.Util;
using UnityEngine;
using System.Linq;

namespace Wellezo.Casino.Unity.UI.Popups
{
	public partial class PopupFactory : Singleton<PopupFactory>, IDisposable
	{
		private const int ErrorPopupDepth = 10000;
		/// <summary>
		/// Prefab name of the loading overlay; ShowLoadingOverlay treats any other name as an error
		/// overlay that removes itself after a second.
		/// </summary>
		private const string LoadingOverlayPrefabName = "LoadingOverlay";
		private const string BuyInPopupPrefab = "BuyInPopup";
		private const string OverlayCollectionTag = "Layered";

		/// <summary>
		/// Guards Dispose(bool) so the tracker is released once even if Dispose is called again.
		/// </summary>
		protected bool isDisposed = false;
		
		/// <summary>
		/// The one overlay instance on screen; showing a new overlay destroys this one first.
		/// </summary>
		private GameObject loadingOverlay;
		
		private string internalLeftButtonDefault = "LOC(Cancel)";
		
		/// <summary>
		/// Names whose load the core CreatePopup has started; a name listed here is refused unless
		/// allowMultipleLoading is set. RemoveLoadingPopup and ClearLoadingPopupsList take names
		/// out so they can load again.
		/// </summary>
		private List<string> currentlyLoadingPopupName = new List<string>();
		
		private string internalRightButtonDefault = "LOC(Ok)";
		
		/// <summary>
		/// Created with the factory, which subscribes it to session and stats events; Dispose
		/// unsubscribes it through OnDestroy.
		/// </summary>
		private PopupStatTracker statsTracker;

		public PopupFactory()
		{
			this.loadingOverlay = null;
			this.statsTracker = new PopupStatTracker();
		}

		/// <summary>
		/// Receives the root GameObject of the instantiated popup.
		/// </summary>
		public delegate void PopupLoadedHandler(GameObject popup);

		/// <summary>
		/// Dispose(true) releases the tracker, and SuppressFinalize tells the runtime no finalizer
		/// needs to run for this object.
		/// </summary>
		public void Dispose()
		{
            Dispose(true);
            GC.SuppressFinalize(this);
		}

		/// <summary>
		/// With isDisposing false only the flag is set; the tracker is released only on an explicit
		/// Dispose.
		/// </summary>
		protected virtual void Dispose(bool isDisposing)
		{
			if (!isDisposed)
			{
                if (isDisposing)
                {
                    this.statsTracker.OnDestroy();
                    this.statsTracker = null;
                }

				this.isDisposed = true;
            }
		}

		/// <summary>
		/// Plain creation: the caller's callback is wrapped in a new delegate and passed to the
		/// core with no loading overlay and no overlay layering.
		/// </summary>
		public void CreatePopup(string popupName, PopupFactory.PopupLoadedHandler callback, bool allowMultipleLoading = false)
		{
			this.CreatePopup(popupName, delegate(GameObject loadedPopup)
			{                
				callback(loadedPopup);
			}, false, allowMultipleLoading, false);
		}
		
		/// <summary>
		/// The four public name-based entry points map onto the core's two flags: loading overlay
		/// on or off, and shouldOverlay on or off; all keep the loading-name check unless
		/// allowMultipleLoading is passed.
		/// </summary>
		public void CreatePopupWithLoadingOverlay(string popupName, PopupFactory.PopupLoadedHandler callback, bool allowMultipleLoading = false)
		{
			this.CreatePopup(popupName, callback, true, allowMultipleLoading, false);
		}

		/// <summary>
		/// The layered variants pass shouldOverlay true, which the core forwards to
		/// instantiatedPopup.
		/// </summary>
		public void OverlayPopup(string popupName, PopupFactory.PopupLoadedHandler callback, bool allowMultipleLoading = false)
		{
			CreatePopup(popupName, callback, false, allowMultipleLoading, true);	
		}
		
		public void OverlayPopupWithLoadingOverlay(string popupName, PopupFactory.PopupLoadedHandler callback, bool allowMultipleLoading = false)
		{
			CreatePopup(popupName, callback, true, allowMultipleLoading, true);
		}

		/// <summary>
		/// Instantiates an already loaded prefab directly, bypassing the loading-name check, and
		/// hands the instance to RunCustomLoad; the prefab must contain a Popup, since its
		/// collectionTag is read right away.
		/// </summary>
		public void CreatePopup(GameObject popupPrefab, PopupFactory.PopupLoadedHandler callback)
		{
			Debug.Log("Created from prefab");
			GameObject popupInstance = GameObject.Instantiate(popupPrefab) as GameObject;
			Popup popup = popupInstance.GetComponentInChildren<Popup>();
			OnScreenTransition(null, popup.collectionTag);
			RunCustomLoad(popupInstance, callback);
		}
		
		/// <summary>
		/// List.Remove drops only the first occurrence, so a name recorded twice through
		/// allowMultipleLoading needs two calls before it is absent.
		/// </summary>
		public void RemoveLoadingPopup(string popupName)
		{
			currentlyLoadingPopupName.Remove(popupName);
		}
		
		public void ClearLoadingPopupsList()
		{
			currentlyLoadingPopupName.Clear();
		}
	
		/// <summary>
		/// Loads the buy-in prefab and stores the seat number under BUY_IN_SEAT in the popup's data
		/// before calling back; without a OneButtonPopup on the root the callback is skipped and
		/// the instance stays as it is.
		/// </summary>
		public void CreateBuyInPopup(int seatNumber, PopupFactory.PopupLoadedHandler callback)
		{
			// The load callback receives the prefab name and loaded asset; ProcessLoadedPopup is
			// given that asset and a delegate that receives the resulting GameObject.
			this.CreatePopup(BuyInPopupPrefab, delegate(string name, UnityEngine.Object loadedObject)
			{
				ProcessLoadedPopup(delegate(GameObject popup)
				{
					OneButtonPopup buyinPopup = popup.GetComponent<OneButtonPopup>();

					if (buyinPopup == null) return;

					buyinPopup.Add("BUY_IN_SEAT", seatNumber);
					
					callback(popup);
					
				}, loadedObject);
			});
		}
		
		/// <summary>
		/// Same as CreateBuyInPopup, plus writing subTitle into the UILabel of a child named
		/// SubTitle when both exist.
		/// </summary>
		public void CreateBuyInPopupTableFull(int seatNumber, string subTitle, PopupFactory.PopupLoadedHandler callback)
		{
			this.CreatePopup(BuyInPopupPrefab, delegate(string name, UnityEngine.Object loadedObject)
			{
				ProcessLoadedPopup(delegate(GameObject popup)
				{
					OneButtonPopup buyinPopup = popup.GetComponent<OneButtonPopup>();

					if (buyinPopup == null) return;

					buyinPopup.Add("BUY_IN_SEAT", seatNumber);
					// Transform.Find with a plain name searches only direct children, so a
					// SubTitle nested deeper is not found and the label is left alone.
					Transform subTitleTransform = buyinPopup.transform.Find("SubTitle");
					GameObject subTitleTextGameObject = subTitleTransform != null ? subTitleTransform.gameObject : null;

					if (subTitleTextGameObject != null)
					{
                        UILabel subTitleTextLabel = subTitleTextGameObject.GetComponent<UILabel>();

                        if (subTitleTextLabel != null)
                        {
                            subTitleTextLabel.text = subTitle;
                        }
					}
					
					callback(popup);
					
				}, loadedObject);
			});
		}

		/// <summary>
		/// Loads the OneButtonPopup prefab, sets its title and body labels and calls back; a root
		/// without OneButtonPopup is destroyed and the callback is skipped.
		/// </summary>
		public void CreateTimedPopup(string title, string body, float seconds, PopupFactory.PopupLoadedHandler callback)
		{
			this.CreatePopup("OneButtonPopup", delegate(string name, UnityEngine.Object loadedObject)
			{
				ProcessLoadedPopup(delegate(GameObject popup)
				{
					OneButtonPopup oneButtonPopup = popup.GetComponent<OneButtonPopup>();

					if (oneButtonPopup == null)
					{
                        UnityEngine.GameObject.Destroy(popup);
						// Setting popup to null only clears the local variable; Unity carries out
						// the Destroy at the end of the frame.
						popup = null;
					}
					else
					{
						oneButtonPopup.titleLabel.text = title;
						oneButtonPopup.bodyLabel.text = body;

						callback(popup);
					}
				}, loadedObject);
			});
		}

		/// <summary>
		/// Same as CreateTimedPopup but with a caller-chosen prefab, which needs a OneButtonPopup
		/// on its root to reach the callback.
		/// </summary>
		public void CreateTimedPopupFromPrefab(string prefab, string title, string body, float seconds, PopupFactory.PopupLoadedHandler callback)
		{
			this.CreatePopup(prefab, delegate(string name, UnityEngine.Object loadedObject)
			{
				ProcessLoadedPopup(delegate(GameObject popup)
				{
					OneButtonPopup oneButtonPopup = popup.GetComponent<OneButtonPopup>();

					if (oneButtonPopup == null)
					{
						UnityEngine.GameObject.Destroy(popup);
						popup = null;
					}
					else
					{
						oneButtonPopup.titleLabel.text = title;
						oneButtonPopup.bodyLabel.text = body;
						
						callback(popup);
					}
				}, loadedObject);
			});
		}

		/// <summary>
		/// Same configuration as CreateTimedPopup: the OneButtonPopup prefab with title, body and
		/// callback.
		/// </summary>
		public void CreateInfinitePopup(string title, string body, PopupFactory.PopupLoadedHandler callback)
		{
			this.CreatePopup("OneButtonPopup", delegate(string name, UnityEngine.Object loadedObject)
			{
				ProcessLoadedPopup(delegate(GameObject popup)
				{
					OneButtonPopup oneButtonPopup = popup.GetComponent<OneButtonPopup>();

					if (oneButtonPopup == null)
					{
                        UnityEngine.GameObject.Destroy(popup);
						popup = null;
					}
					else
					{
						oneButtonPopup.titleLabel.text = title;
						oneButtonPopup.bodyLabel.text = body;

						callback(popup);
					}
				}, loadedObject);
			});
		}

		/// <summary>
		/// Shorthand without a callback.
		/// </summary>
		public void CreateOneButtonErrorPopup(string title, string body)
		{
			this.CreateOneButtonErrorPopup(title, body, null);	
		}

		/// <summary>
		/// Defaults the button text to LOC(Ok), which selects the white button prefab.
		/// </summary>
		public void CreateOneButtonErrorPopup(string title, string body, PopupFactory.PopupLoadedHandler callback)
		{
			this.CreateOneButtonErrorPopup(title, body, "LOC(Ok)", callback);	
		}

		/// <summary>
		/// Two-stage load: first the OneButtonPopup prefab, whose labels are set and which gets the
		/// PopupFactoryCalled data key, then a button prefab placed under the popup's
		/// -ButtonArrangement object. The popup broadcasts its data only after the button is
		/// placed, and the caller's callback runs inside the button's callback, so it waits for
		/// both loads.
		/// </summary>
		public void CreateOneButtonErrorPopup(string title, string body, string button1Text, PopupFactory.PopupLoadedHandler callback)
		{
			this.CreatePopup("OneButtonPopup", delegate(string name, UnityEngine.Object loadedObject)
			{
				ProcessLoadedPopup(delegate(GameObject popup)
				{
					OneButtonPopup oneButtonPopup = popup.GetComponent<OneButtonPopup>();

					if (oneButtonPopup == null)
					{
                        UnityEngine.GameObject.Destroy(popup);
						popup = null;
					}
					else
					{
						oneButtonPopup.titleLabel.text = title;
						oneButtonPopup.bodyLabel.text = body;

						// The key goes into the popup's data before the broadcast that follows the
						// button load.
						oneButtonPopup.Add("PopupFactoryCalled");

						// Find button prefab arrangement to use
						string buttonPrefabName = "PopupBlueButton";
						// ToUpper makes the match case-insensitive: "LOC(Ok)" or "loc(ok)" picks
						// PopupWhiteButton, any other text PopupBlueButton; button1Text must not
						// be null, since ToUpper is called on it.
						if (button1Text.ToUpper().Equals("LOC(OK)"))
						{
							buttonPrefabName = "PopupWhiteButton";
						}
						
						// The button goes through the public CreatePopup, so it is subject to the
						// same loading-name check as any popup.
						PopupFactory.Instance.CreatePopup(buttonPrefabName, buttonPopup => 
						{
							// Setup the buttons
							GameObject buttonArrangement = FindChildWithName(popup, "-ButtonArrangement");
							// With no -ButtonArrangement object found, the button instance is
							// destroyed and no data is broadcast, but the callback still runs.
							if (buttonArrangement != null)
							{								
								OneButtonGrid grid = buttonPopup.GetComponentInChildren<OneButtonGrid>();
								if (grid != null)
								{
									grid.button1Label.text = button1Text;
								}									
								
								buttonPopup.transform.parent = buttonArrangement.transform;
								buttonPopup.transform.localPosition = Vector3.zero;
								buttonPopup.transform.localScale = new Vector3(0f, 1f, 1f);

								// Broadcast messages to the popup, now that it's finished loading
								oneButtonPopup.BroadcastData();
							}
							else
							{
								Destroy(buttonPopup);
							}

							OnScreenTransition(null, popup.GetComponentInChildren<Popup>().collectionTag);
							if (callback != null)
							{
								callback(popup);
							}
						});
					}
				}, loadedObject);
			});
		}

		/// <summary>
		/// Shorthand with LOC(Ok) and no callback.
		/// </summary>
		public void CreateOneButtonPopup(string title, string body)
		{
			this.CreateOneButtonPopup(title, body, "LOC(Ok)", null);	
		}
		
		/// <summary>
		/// Builds the popup the same way CreateOneButtonErrorPopup does, with the same two-stage
		/// button load.
		/// </summary>
		public void CreateOneButtonPopup(string title, string body, string button1Text, PopupFactory.PopupLoadedHandler callback)
		{
			this.CreatePopup("OneButtonPopup", delegate(string name, UnityEngine.Object loadedObject)
			{
				ProcessLoadedPopup(delegate(GameObject popup)
				{
					OneButtonPopup oneButtonPopup = popup.GetComponent<OneButtonPopup>();
					
					if (oneButtonPopup == null)
					{
						UnityEngine.GameObject.Destroy(popup);
						popup = null;
					}
					else
					{
						oneButtonPopup.titleLabel.text = title;
						oneButtonPopup.bodyLabel.text = body;

						oneButtonPopup.Add("PopupFactoryCalled");

						// Find button prefab arrangement to use
						string buttonPrefabName = "PopupBlueButton";
						if (button1Text.ToUpper().Equals("LOC(OK)"))
						{
							buttonPrefabName = "PopupWhiteButton";
						}
						
						PopupFactory.Instance.CreatePopup(buttonPrefabName, buttonPopup => 
						{
							// Setup the buttons
							GameObject buttonArrangement = FindChildWithName(popup, "-ButtonArrangement");
							if (buttonArrangement != null)
							{								
								OneButtonGrid grid = buttonPopup.GetComponentInChildren<OneButtonGrid>();
								if (grid != null)
								{
									grid.button1Label.text = button1Text;
								}					
								
								buttonPopup.transform.parent = buttonArrangement.transform;
								buttonPopup.transform.localPosition = Vector3.zero;
								buttonPopup.transform.localScale = new Vector3(0f, 1f, 1f);

								// Broadcast messages to the popup, now that it's finished loading
								oneButtonPopup.BroadcastData();
							}
							else
							{
								UnityEngine.GameObject.Destroy(buttonPopup);
							}

							OnScreenTransition(null, popup.GetComponentInChildren<Popup>().collectionTag);
							if (callback != null)
							{
								callback(popup);
							}
						});
					}
				}, loadedObject);
			});
		}

		/// <summary>
		/// The same build with a caller-chosen prefab in place of OneButtonPopup; the prefab needs
		/// a -ButtonArrangement object for the button to be kept.
		/// </summary>
		public void CreateOneButtonPopupFromPrefab(string prefab, string title, string body, string button1Text, PopupFactory.PopupLoadedHandler callback)
		{
			this.CreatePopup(prefab, delegate(string name, UnityEngine.Object loadedObject)
			{
				ProcessLoadedPopup(delegate(GameObject popup)
				{
					OneButtonPopup oneButtonPopup = popup.GetComponent<OneButtonPopup>();
					
					if (oneButtonPopup == null)
					{
						UnityEngine.GameObject.Destroy(popup);
						popup = null;
					}
					else
					{
						oneButtonPopup.titleLabel.text = title;
						oneButtonPopup.bodyLabel.text = body;
						
						oneButtonPopup.Add("PopupFactoryCalled");
						
						// Find button prefab arrangement to use
						string buttonPrefabName = "PopupBlueButton";
						if (button1Text.ToUpper().Equals("LOC(OK)"))
						{
							buttonPrefabName = "PopupWhiteButton";
						}
						
						PopupFactory.Instance.CreatePopup(buttonPrefabName, buttonPopup => 
						                                  {
							// Setup the buttons
							GameObject buttonArrangement = FindChildWithName(popup, "-ButtonArrangement");
							if (buttonArrangement != null)
							{								
								OneButtonGrid grid = buttonPopup.GetComponentInChildren<OneButtonGrid>();
								if (grid != null)
								{
									grid.button1Label.text = button1Text;
								}					
								
								buttonPopup.transform.parent = buttonArrangement.transform;
								buttonPopup.transform.localPosition = Vector3.zero;
								buttonPopup.transform.localScale = new Vector3(0f, 1f, 1f);
								
								// Broadcast messages to the popup, now that it's finished loading
								oneButtonPopup.BroadcastData();
							}
							else
							{
								UnityEngine.GameObject.Destroy(buttonPopup);
							}
							
							OnScreenTransition(null, popup.GetComponentInChildren<Popup>().collectionTag);
							if (callback != null)
							{
								callback(popup);
							}
						});
					}
				}, loadedObject);
			});
		}

		/// <summary>
		/// Passes null button text, empty placeholder and input text, the standard input type and
		/// the default keyboard.
		/// </summary>
		public void CreateOneButtonTextInputPopup(string title, string body)
		{
			this.CreateOneButtonTextInputPopup(title, body, null, string.Empty, string.Empty, UIInput.InputType.Standard, UIInput.KeyboardType.Default, null);	
		}

		/// <summary>
		/// Loads OneButtonWindowWithInput, configures the first UIInput under it, and always uses
		/// the white button; unlike the other one-button builders no check is made on the button
		/// text.
		/// </summary>
		public void CreateOneButtonTextInputPopup(string title, string body, string button1Text, string defaultText,
		                                          string inputText,  UIInput.InputType inputType, UIInput.KeyboardType keyboardType, PopupFactory.PopupLoadedHandler callback)
		{
			this.CreatePopup("OneButtonWindowWithInput", delegate(string name, UnityEngine.Object loadedObject)
			{
				ProcessLoadedPopup(delegate(GameObject popup)
				{
					OneButtonPopup oneButtonPopup = popup.GetComponent<OneButtonPopup>();

					if (oneButtonPopup == null)
					{
						UnityEngine.GameObject.Destroy(popup);
						popup = null;
					}
					else
					{
						oneButtonPopup.titleLabel.text = title;
						oneButtonPopup.bodyLabel.text = body;
						// The prefab needs a UIInput somewhere below the popup, since its fields
						// are set without a null check.
						UIInput input = oneButtonPopup.GetComponentInChildren<UIInput>();
						input.defaultText = defaultText;
						input.inputType = inputType;
						input.keyboardType = keyboardType;
						input.text = inputText;

						oneButtonPopup.Add("PopupFactoryCalled");
						
						// Find button prefab arrangement to use
						string buttonPrefabName = "PopupWhiteButton";
						
						PopupFactory.Instance.CreatePopup(buttonPrefabName, buttonPopup => 
						{
							GameObject buttonArrangement = FindChildWithName(popup, "-ButtonArrangement");
							if (buttonArrangement != null)
							{								
								OneButtonGrid grid = buttonPopup.GetComponentInChildren<OneButtonGrid>();
								if (grid != null)
								{
									grid.button1Label.text = button1Text;
								}					
								
								buttonPopup.transform.parent = buttonArrangement.transform;
								buttonPopup.transform.localPosition = Vector3.zero;
								buttonPopup.transform.localScale = new Vector3(0f, 1f, 1f);
								
								// Broadcast messages to the popup, now that it's finished loading
								oneButtonPopup.BroadcastData();
							}
							else
							{
								UnityEngine.GameObject.Destroy(buttonPopup);
							}
							
							OnScreenTransition(null, popup.GetComponentInChildren<Popup>().collectionTag);
							if (callback != null)
							{
								callback(popup);
							}
						});
					}
				}, loadedObject);
			});
		}

		public void CreateTwoButtonPopup(string title, string body)
		{
			this.CreateTwoButtonPopup(title, body, null, null, null);	
		}

		/// <summary>
		/// Loads TwoButtonPopup and configures it through its OneButtonPopup component; no button
		/// prefab is loaded, so the callback runs right after the labels and data key are set.
		/// </summary>
		public void CreateTwoButtonPopup(string title, string body, string button1Text, string button2Text, PopupFactory.PopupLoadedHandler callback)
		{
			this.CreatePopup("TwoButtonPopup", delegate(string name, UnityEngine.Object loadedObject)
			{
				ProcessLoadedPopup(delegate(GameObject popup)
				{
					OneButtonPopup twoButtonPopup = popup.GetComponent<OneButtonPopup>();

					if (twoButtonPopup == null)
					{
						UnityEngine.GameObject.Destroy(popup);
						popup = null;
					}
					else
					{
						twoButtonPopup.titleLabel.text = title;
						twoButtonPopup.bodyLabel.text = body;
						twoButtonPopup.Add("PopupFactoryCalled");

						OnScreenTransition(null, popup.GetComponentInChildren<Popup>().collectionTag);
						if (callback != null)
						{
							callback(popup);
						}
					}
				}, loadedObject);
			});
		}

		/// <summary>
		/// Loads OneButtonBanner and puts the title, and the image when one is given, into the
		/// popup's data under BannerTitle and BannerTitleImage; no callback is taken.
		/// </summary>
		public void CreateOneButtonBanner(string title, Texture imageTex = null)
		{
			string prefabName = "OneButtonBanner";

			this.CreatePopup(prefabName, delegate (string name, UnityEngine.Object loadedObject)
			{
				ProcessLoadedPopup(delegate(GameObject popup)
				{
					OneButtonPopup oneButtonBannerPopup = popup.GetComponent<OneButtonPopup>();

					if (oneButtonBannerPopup == null)
					{
                        UnityEngine.GameObject.Destroy(popup);
					}
					else
					{
						oneButtonBannerPopup.Add("BannerTitle", title, true);

						if (imageTex != null)
						{
							oneButtonBannerPopup.Add("BannerTitleImage", imageTex, true);
						}

						OnScreenTransition(null, popup.GetComponentInChildren<Popup>().collectionTag);
					}
				}, loadedObject);
			}, false);
		}
		
		/// <summary>
		/// Creates a banner popup from the given prefab, or from the default banner prefab
		/// when none is given.
		/// </summary>
		/// <param name="popupName">The asset bundle that contains the banner prefab</param>
		/// <param name="callback">called when the banner has been sucessfully instantiated.</param>
		public void CreateBanner(string popupName, PopupFactory.PopupLoadedHandler callback)
		{
			// A null or empty name falls back to the DefaultBanner prefab.
			string prefabName = string.IsNullOrEmpty(popupName) ? "DefaultBanner" : popupName;
		
			this.CreatePopup(prefabName,delegate (string name, UnityEngine.Object loadedObject)
			{
				ProcessLoadedPopup(delegate(GameObject popup)
				{
					OneButtonPopup oneButtonBannerPopup = popup.GetComponent<OneButtonPopup>();
                    // The instance from ProcessLoadedPopup is destroyed and replaced by one from
                    // instantiatedPopup with the overlay flag set, and that replacement is what
                    // the callback receives.
                    UnityEngine.GameObject.Destroy(popup);
					popup = instantiatedPopup(name,loadedObject,true);
					if(callback != null)
						callback(popup);
					
				}, loadedObject);
			}, false);
	
		}
		
		/// <summary>
		/// Loads the loading overlay prefab and shows it through ShowLoadingOverlay, which replaces
		/// any overlay already up.
		/// </summary>
		public void CreateAndShowLoadingOverlay()
		{
			PopupLoadedHandler loadingPopup = delegate(GameObject popup)
			{
				ShowLoadingOverlay(LoadingOverlayPrefabName, popup);
			};

			CreateOverlayLoadingPopup(LoadingOverlayPrefabName, loadingPopup);
		}

		/// <summary>
		/// The name is recorded before loading starts, so a second request for it during the load
		/// returns early unless allowMultipleLoading is set, in which case the name is recorded
		/// again.
		/// </summary>
		private void CreatePopup(string popupName, PopupFactory.PopupLoadedHandler callback, bool showLoadingOverlay, bool allowMultipleLoading, bool shouldOverlay)
		{
			// Example: two calls for OneButtonPopup in a row with the default false: the first
			// records the name, the second finds it and returns, and its callback is never called.
			if (!allowMultipleLoading && currentlyLoadingPopupName.Contains(popupName))
			{
				return;
			}
			
            currentlyLoadingPopupName.Add(popupName);

            UnityEngine.GameObject popupInstance;
            if (showLoadingOverlay)
            {
                // The overlay prefab is loaded first; once it arrives, its instance goes to
                // ShowLoadingOverlay and the requested popup is created with that instance as an
                // argument.
                this.CreateOverlayLoadingPopup(LoadingOverlayPrefabName, delegate(string name, UnityEngine.Object loadedObject)
                {
                    popupInstance = instantiatedPopup(name, loadedObject, shouldOverlay);

                    ShowLoadingOverlay(LoadingOverlayPrefabName, popupInstance);

                    instantiatedPopup(popupName, callback, popupInstance, shouldOverlay);
                });
            }
            else
            {
                // Without an overlay the popup is created right away with a null overlay argument.
                popupInstance = instantiatedPopup(popupName, callback, null, shouldOverlay);
            }
		}

		/// <summary>
		/// Destroys any overlay already shown, instantiates a copy of the given object, moves it
		/// 500 units further along Z and adds its Popup to the first PopupCollection found.
		/// </summary>
		private void ShowLoadingOverlay(string name, UnityEngine.Object loadingOverlay)
		{
			// Example: the name LoadingOverlay gives false and the overlay stays; any other name
			// gives true and starts the one-second removal.
			bool isErrorSceneOverlay = (name == LoadingOverlayPrefabName ? false : true);

			if (this.loadingOverlay != null)
			{
				UnityEngine.Object.Destroy(this.loadingOverlay);
				this.loadingOverlay = null;	
			}

			this.loadingOverlay = (GameObject)Instantiate(loadingOverlay);
			this.loadingOverlay.transform.position = new Vector3(this.loadingOverlay.transform.position.x,
            													 this.loadingOverlay.transform.position.y,
			                                                     this.loadingOverlay.transform.position.z + 500.0f);

			AddPopupToScreenObject(this.loadingOverlay);


			if (isErrorSceneOverlay)
			{

				// The local iterator reads the overlay field when it resumes, so if a newer
				// overlay replaced this one within the second, the newer one is destroyed.
				System.Collections.IEnumerator selfDestruct()
				{
					yield return new WaitForSeconds(1.0f);

					this.DestroyLoadingOverlay();
				}


				StartCoroutine(selfDestruct());
			}
		}

		private void DestroyLoadingOverlay()
		{
			// The implicit bool check is false both for null and for an object Unity has already
			// destroyed, so such an overlay is skipped.
			if (loadingOverlay)
			{
				UnityEngine.Object.Destroy(loadingOverlay);
				loadingOverlay = null;
			}
		}
		
		private void AddPopupToScreenObject(GameObject popup)
		{
			// FindObjectOfType returns the first active PopupCollection Unity finds, so with
			// several collections only one receives the overlay; with none, nothing is added.
			PopupCollection collection = UnityEngine.Object.FindObjectOfType(typeof(PopupCollection)) as PopupCollection;
			if (collection != null)
			{
				collection.Add(popup.GetComponentInChildren<Popup>());
			}
		}
		
		private void OnScreenTransition(string fromScreen, string toScreen)
		{

		}
    }
}
