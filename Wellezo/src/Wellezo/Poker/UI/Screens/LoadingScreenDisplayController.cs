/*
 * Abstract base for loading screen presenters: subclasses supply show and hide coroutines. The
 * base declares Shown and Hidden events with custom accessors over private handler fields, a
 * blocked flag with Block and Unblock, and an isHiding flag that can be read publicly but set only
 * inside the class.
 */
using System.Collections;
using Wellezo.Casino.Unity;
using UnityEngine;

namespace Wellezo.Poker.UI.Screens
{
	public abstract class LoadingScreenDisplayController : Behavior
	{
		// MEMBER FIELDS
		private bool blocked;
		private ShownHandler shown;
		private HiddenHandler hidden;
		private bool m_isHiding;

		public delegate void ShownHandler(LoadingScreenDisplayController sender);
		public delegate void HiddenHandler(LoadingScreenDisplayController sender);

		public event ShownHandler Shown
		{
			add
			{
			}
			remove
			{
			}
		}

		public event HiddenHandler Hidden
		{
			add
			{
			}
			remove
			{
			}
		}

		public bool isHiding
		{
			get { return m_isHiding; }
			private set
			{
			}
		}

		public void Block()
		{
		}

		public void Unblock()
		{

		}
        
		abstract protected IEnumerator PerformShow();
		abstract protected IEnumerator PerformHide();
	}
}
