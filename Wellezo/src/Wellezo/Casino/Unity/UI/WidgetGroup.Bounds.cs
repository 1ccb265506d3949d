using UnityEngine;

namespace Wellezo.Casino.Unity.UI
{
	public partial class WidgetGroup
	{
		/// <summary>
		/// The widget whose aspect ratio the group keeps when its rect is set.
		/// </summary>
		public UIWidget targetWidget;

		/// <summary>
		/// Keeps a child rect inside the group's rect (centred on the group): a child larger than the group is scaled
		/// down to fit, then moved back inside any edge it crosses.
		/// </summary>
		private void RestrictWithinBounds(UIRect target)
		{
			if (target == null)
			{
				return;
			}
			Transform child = target.transform;
			float childWidth = target.width * child.localScale.x;
			float childHeight = target.height * child.localScale.y;
			float fit = Mathf.Min(1f, Mathf.Min(childWidth > 0f ? width / childWidth : 1f, childHeight > 0f ? height / childHeight : 1f));
			if (fit < 1f)
			{
				child.localScale = new Vector3(child.localScale.x * fit, child.localScale.y * fit, child.localScale.z);
				childWidth *= fit;
				childHeight *= fit;
			}
			float maxX = (width - childWidth) / 2f;
			float maxY = (height - childHeight) / 2f;
			Vector3 position = child.localPosition;
			child.localPosition = new Vector3(Mathf.Clamp(position.x, -maxX, maxX), Mathf.Clamp(position.y, -maxY, maxY), position.z);
		}
	}
}
