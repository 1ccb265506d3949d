/*
 * Names a marketing banner prefab: Awake starts the request, and PopupLoadedHandler receives the
 * popup object once it is loaded.
 */
using UnityEngine;
using Wellezo.Casino.Unity.UI.Popups;
 
public class MarketingBannerTrigger : MonoBehaviour
{
    public string marketingBannerPrefabName;
    
	void Awake()
	{
	}

    private void PopupLoadedHandler(GameObject popup)
    {
    }
}
