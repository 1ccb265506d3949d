/*
 * A view that, on Awake and after the base setup, sets every active UIPanel under its object to
 * depth 0 and refreshes each panel so the new depth applies.
 */
using UnityEngine;

namespace Wellezo.Casino.Unity.UI
{
	public class PopupView : View
	{
		private const int Depth = 0;

        public override void Awake()
        {
            base.Awake();

            UIPanel[] uiPanels = gameObject.GetComponentsInChildren<UIPanel>();
            
            if (uiPanels != null && uiPanels.Length > 0) 
            {
                for (int i = 0; i < uiPanels.Length; ++i) 
                {
                    uiPanels[i].depth = Depth;
                    uiPanels[i].Refresh();
                }
            }
        }
	}
}
