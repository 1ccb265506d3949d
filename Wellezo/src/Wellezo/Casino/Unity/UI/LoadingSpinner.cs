using System;
using UnityEngine;
using Wellezo.Casino.Unity.ObjectPool;

namespace Wellezo.Casino.Unity.UI
{
	/// <summary>
	/// Loading spinner.
	/// Manages a loading spinner that can be created and published onto UIWidgets.
	/// </summary>
	public class LoadingSpinner : IDisposable
	{
		private const string LoadingOverlayConst = "LoadingOverlay";

		private GameObject loadingSpinner;

		private int width;

		private int height;

		private int depth;

		private Transform transform;

		private bool assignmentInFlight;
		
		/// <summary>
		/// Initializes a new instance of the <see cref="Wellezo.Casino.Unity.UI.LoadingSpinner"/> class.
		/// </summary>
		/// <param name='baseWidget'>
		/// Base widget.
		/// </param>
		public LoadingSpinner(UIWidget baseWidget)
		{
			baseWidget.GetRect(ref width, ref height);
			depth = baseWidget.raycastDepth + 100;
			transform = baseWidget.transform;
			Initialize(false);
		}
		
		/// <summary>
		/// Initializes a new instance of the <see cref="Wellezo.Casino.Unity.UI.LoadingSpinner"/> class.
		/// </summary>
		/// <param name='baseObject'>
		/// Base object.
		/// </param>
		public LoadingSpinner(GameObject baseObject)
		{
			transform = baseObject.transform;
			Initialize(false);
		}
		
		/// <summary>
		/// Initializes a new instance of the <see cref="Wellezo.Casino.Unity.UI.LoadingSpinner"/> class.
		/// </summary>
		/// <param name='width'>
		/// Width.
		/// </param>
		/// <param name='height'>
		/// Height.
		/// </param>
		/// <param name='depth'>
		/// Depth.
		/// </param>
		/// <param name='transform'>
		/// Transform.
		/// </param>
		public LoadingSpinner(int width, int height, int depth, Transform transform)
		{
			this.width = width;
			this.height = height;
			this.depth = depth;
			this.transform = transform;
			Initialize(false);
		}

		private void Initialize(bool startSpinner)
		{
			assignmentInFlight = true;
			PrefabPoolManager.Instance.RequestInstance(this, LoadingOverlayConst, transform, delegate(GameObject instance)
			{
				assignmentInFlight = false;
				loadingSpinner = instance;
				UIWidget widget = instance.GetComponent<UIWidget>();
				if (widget != null)
				{
					widget.width = width;
					widget.height = height;
					widget.depth = depth;
				}
				instance.SetActive(startSpinner);
			});
		}
		
		public void Start()
		{
			if (loadingSpinner != null)
			{
				loadingSpinner.SetActive(true);
			}
			else if (!assignmentInFlight)
			{
				Initialize(true);
			}
		}
		
		public void Stop()
		{
			if (loadingSpinner != null)
			{
				loadingSpinner.SetActive(false);
			}
		}

		public void Dispose()
		{
			StopPrefabPoolRequest();
			PrefabPoolManager.Instance.CleanPool(LoadingOverlayConst);
		}

		private void StopPrefabPoolRequest()
		{
			if (assignmentInFlight)
			{
				PrefabPoolManager.Instance.RemovePrefabRequest(this);
			}
		}
	}
}
