/*
 * IMGUI test panel for the popup system. OnGUI draws the controls, and CreatePopup shows one of
 * the four assigned popup objects (immediate, modal, banner or discard) through a PopupContext.
 * otherScene names a scene to switch to.
 */
using UnityEngine;
using Wellezo.Casino.Unity;
using Wellezo.Casino.Unity.UI.Popups;

public class PopupTestController : MonoBehaviour
{
    private const float ButtonSpacing = 10.0f;
    /// <summary>
    /// A fractional height, unlike the absolute spacing of 10.0.
    /// </summary>
    private const float ButtonHeight = 0.25f;

    public PopupContext context;
    public string otherScene;
    public GameObject immediatePopup;
    public GameObject modalPopup;
    public GameObject bannerPopup;
    public GameObject discardPopup;

    /// <summary>
    /// OnGUI is called to render GUI elements.
    /// </summary>
    private void OnGUI()
    {
    }

    /// <summary>
    /// Creates a popup of the given type.
    /// </summary>
    /// <param name="popup">Popup.</param>
    private void CreatePopup(GameObject popup)
    {
    }
}
