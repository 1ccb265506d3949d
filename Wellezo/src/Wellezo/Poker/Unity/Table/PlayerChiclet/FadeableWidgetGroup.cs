using UnityEngine;

namespace Wellezo.Poker.Unity.Table.PlayerChiclet
{
    /// <summary>
    /// A class that represents a group of widgets that can be targeted for fading in and out.
    /// The widgets are found by recursively searching through the GameObject children hierarchy of top-level widget.
    /// </summary>
    [System.Serializable]
    public class FadeableWidgetGroup
    {
        [SerializeField]
        private GameObject topLevelWidget;
        [SerializeField]
        private GameObject[] directChildrenToExclude;

        public FadeableWidgetGroup()
        {
        }

        public void SetupWidgets()
        {
        }

        public void FadeWidgets(float fadeAmount, bool isAdditive)
        {
        }

        private void AddWidgetsFromArray(UIWidget[] widgets)
        {
        }
    }
}
