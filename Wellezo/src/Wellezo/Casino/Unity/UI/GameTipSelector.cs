using System; 
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

using Wellezo.Casino.Unity.UI;
using Wellezo.Casino.Utility;
using Localize = Wellezo.Casino.Localization.LocalizationService;

namespace Wellezo.Casino.Unity.UI
{
	public class GameTipSelector : Behavior
	{
		private static readonly TimeSpan MaxTimeToShowCrashTip = TimeSpan.FromMinutes(30);

		/// <summary>
		/// Target label to populate with game tips.
		/// </summary>
		public UILabel targetLabel;

		/// <summary>
		/// The seconds between updates.
		/// </summary>
		public float secondsBetweenUpdates = 7f;
		
		/// <summary>
		/// The string pool, an array of DisplayStrings.
		/// </summary>
		public string[] stringPool;
		
		/// <summary>
		/// The crash tip string
		/// </summary>
		public string crashTipString;

		/// <summary>
		/// The indices of the string pool that have not been shown yet.
		/// </summary>
		private List<int> activeIndices;

		/// <summary>
		/// Whether or not the prefab is actively loading a new tip.
		/// </summary>
		private bool isUpdating;

		/// <summary>
		/// Whether or not the prefab has localized the game's
		/// language strings.
		/// </summary>
		private bool hasStarted;

		/// <summary>
		/// Whether or not the crash tip should be shown on this prefab.
		/// </summary>
		private bool showCrashTip;

		/// <summary>
		/// Awake is called the first time this component is enabled.
		/// </summary>
		private void Awake()
		{
			if(Debug.isDebugBuild)
			{
				Debug.Log("GameTipSelector. This prefab is not showing in the release build!");
				gameObject.SetActive(false);
			}
		}

		/// <summary>
		/// Unity callback; sets up the random index if this is the first frame.
		/// </summary>
		private void Start()
		{
			LocalizeKeys();
			ResetActiveIndices();
			hasStarted = true;
		}

		/// <summary>
		/// Localizes the game string keys used in this prefab.
		/// </summary>
		private void LocalizeKeys()
		{
			for(int i = 0; i < stringPool.Length; i++)
			{
				stringPool[i] = Localize.Text(stringPool[i]);
			}

			crashTipString = Localize.Text(crashTipString);
		}

		/// <summary>
		/// Resets the active indices.
		/// </summary>
		private void ResetActiveIndices()
		{
			activeIndices = new List<int>();

			for(int i = 0; i < stringPool.Length; i++)
			{
				activeIndices.Add(i);
			}
		}

		/// <summary>
		/// Unity callback; enables the coroutine to update the target label.
		/// </summary>
		private void OnEnable()
		{
			// The game tips label does not need to be updating if the prefab is not even in use,
			// so RandomDisplayStringRoutine will be left to starting via OnEnable.
			StartCoroutine(RandomDisplayStringRoutine());
		}
		
		/// <summary>
		/// Unity callback; disables the running coroutine.
		/// </summary>
		private void OnDisable()
		{
			// Similarly to the OnEnable script, checking OnDisable and killing the coroutine
			// helps us save on cycles, though we could end up needing to restart the coroutine
			// in OnEnable if it's been stopped; i.e. we should always make sure OnEnable starts
			// up the coroutine if its been previously killed
			StopAllCoroutines();
		}
		
		/// <summary>
		/// Updates its target label every X seconds, grabbing a random string from the string pool. To avoid
		/// duplicating messages, once a string is given, it is removed from a list of available strings. Once the
		/// list is depleted, it is refreshed, and messages can again get chosen at random up to the length of the
		/// pool, or until it is depleted again, etc.
		/// </summary>
		private IEnumerator RandomDisplayStringRoutine()
		{
			isUpdating = true;
			while (!hasStarted)
			{
				yield return null;
			}
			CheckCrashedLastRun();

			while (true)
			{
				string tipText = null;

				if (showCrashTip == true)
				{
					// crash tip string has precedence for the next tip to display
					tipText = crashTipString;
					showCrashTip = false;
				}
				else
				{
					// otherwise, grab a random target label string instead
					int index = UnityEngine.Random.Range(0, activeIndices.Count);
					
					tipText = stringPool[activeIndices[index]];
					
					// Remove this selected index so we don't go over it.
					activeIndices.RemoveAt(index);
					
					if(activeIndices.Count <= 0)
					{
						// When we're at the end of the selection pool, add 
						// all of the index values back.
						ResetActiveIndices();
					}
				}

				targetLabel.text = tipText;

				// wait this amount of time before updating our label again
				yield return new WaitForSeconds(secondsBetweenUpdates);
			}
		}

		// check if the previous run ended in a crash, and optionally display an appropriate tip
		private void CheckCrashedLastRun()
		{
			// if the crash tip isn't set (no string for it is defined), we can return early
			if (string.IsNullOrEmpty(crashTipString))
			{
				return;
			}

			TimeSpan timeSinceLastBackgrounding = TimeSpan.MaxValue;

			// otherwise, lets check if we need to show a crash tip this time around
			#if UNITY_IPHONE

			// In iOS land, the NotificationService, which handles setting up a date for backgrounding the game,
			// will also check to see if we crashed, and if so, return the date of the crash, which will allow
			// us to determine if we crashed relatively recently or early enough that we should show a tip,
			// in which case we'll set the bool value to show the tip and inform the player
			var notificationService = NotificationService.instance as IosNotificationService;

			var lastBackgroundedDate =
				notificationService != null
				? notificationService.GetAndClearLastBackgroundedDate() as DateTime?
				: (DateTime?) null;
			
			if (lastBackgroundedDate != null)
			{
				timeSinceLastBackgrounding = System.DateTime.Now - lastBackgroundedDate.Value;
			}
			#endif
						
			showCrashTip = timeSinceLastBackgrounding <= MaxTimeToShowCrashTip;
		}
	}
}
