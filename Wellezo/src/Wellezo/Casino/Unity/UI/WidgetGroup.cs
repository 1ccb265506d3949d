/*
 * An NGUI rect that acts on its direct children. Setting alpha passes the value to each child
 * UIRect except nested WidgetGroups. Anchoring restricts each child that isn't a group to within
 * bounds. SetRect changes the group's scale rather than its size, and the group can reset to its
 * parent's origin when it starts.
 */
using UnityEngine;

namespace Wellezo.Casino.Unity.UI
{
	public partial class WidgetGroup : UIRect
	{
		public bool resetToStartPositionWhenAble;
		
		private const float Opaque = 1.0f;
		private const int BottomLeft = 0;
		private const int TopLeft = 1;
		private const int TopRight = 2;
		private const int BottomRight = 3;
		
		#region Inherited methods
		protected override void OnStart()
		{
			if (resetToStartPositionWhenAble)
			{
				transform.localPosition = Vector3.zero;
			}
		}
		#endregion
		#region Inherited properties
		
		/// <summary>
		/// Only direct children receive the value; nested groups are skipped, so they keep their
		/// own alpha.
		/// </summary>
		public override float alpha
		{
			set
			{
				foreach (Transform childTransform in transform)
				{
					UIRect alphaTarget = childTransform.gameObject.GetComponent<UIRect>();
					
					if (alphaTarget != null && !(alphaTarget is WidgetGroup))
					{
						alphaTarget.alpha = value;
					}
				}
			}
		}
		
		
		protected override void OnAnchor()
		{
			RestrictWithinBounds();
		}
		
		private void RestrictWithinBounds()
		{
			foreach (Transform childTransform in transform)
			{
				UIRect target = childTransform.gameObject.GetComponent<UIRect>();
				
				if(!(target is WidgetGroup))
				{
					RestrictWithinBounds(target);
				}
			}
		}
		
		public override void SetRect (float x, float y, float width, float height)
		{
			// Width becomes the x scale, and height times targetWidget's aspect ratio becomes the
			// y scale, while x and y are ignored; for example, width 2, height 3 and aspect 0.5
			// give a scale of (2, 1.5, 1).
			transform.localScale = new Vector3(width, height * targetWidget.aspectRatio, 1f);
		}


		#endregion

		private class BoundData
		{
			public UIRect.AnchorPoint anchor;
			public float widgetBound;
			public float groupBound;

			public BoundData(UIRect.AnchorPoint anchor, float widgetBound, float groupBound)
			{
				this.anchor = anchor;
				this.widgetBound = widgetBound;
				this.groupBound = groupBound;
			}
		}

		private class BoundRequirements
		{
			public float scale;
			public float position;
		}
	}
}
