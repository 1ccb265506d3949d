/*
 * Holds one banner layout's root object and body label, set in the inspector; [Serializable] lets
 * Unity show it inline in the banner's inspector.
 */
using UnityEngine;

namespace Wellezo.Poker.UI.Popups
{
    [System.Serializable]
    public class TableReconnectedBannerLayout
    {
        public GameObject topLevelGameObject;

        public UILabel bodyLabel;

        public void ValidateInspectorFields()
        {
            // Missing fields are logged as errors only; nothing is thrown.
            if (topLevelGameObject == null)
            {
                Debug.LogError(
                    "A top level GameObject was not specified on the TableReconnectedBannerLayout element; please verify your setup");
            }

            if (bodyLabel == null)
            {
                Debug.LogError(
                    "A body UILabel was not specified on the TableReconnectedBannerLayout element; please verify your setup");
            }
        }
    }
}
