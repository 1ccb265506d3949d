using System.Collections.Generic;
using UnityEngine;
using System.Collections;

namespace Wellezo.Casino.Unity.UI.Popups
{
	public partial class PopupQueue : PopupCollection
	{
		private Queue<Popup> popups;
		
		private Queue<Popup> immediatePopups;
		
		public PopupQueue()
		{

		}
		
		public void Awake()
		{
			popups = new Queue<Popup>();
			immediatePopups = new Queue<Popup>();
		}

		public override void Add ( Popup popup )
		{
			popups.Enqueue(popup);
		}
	}
}
