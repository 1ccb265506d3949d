/*
 * A Behavior that holds a SendChipGiftsPopup reference and has Unity lifecycle hooks. It has a
 * handler with the popup-dismissed signature, one matching the popup's gifts-sent delegate, and a
 * TrackAction helper.
 */
using Wellezo.Casino.Unity;
using Wellezo.Casino.Unity.UI.Popups;
using Wellezo.Poker.UI.Popups;

public class SendChipGiftsTracker : Behavior
{
    public SendChipGiftsPopup popup;

    private void Awake()
    {
    }

    private void Start()
    {
    }

    private void OnDestroy()
    {
    }

    private void OnEnable()
    {
    }

    private void PopupDismissed(Popup sender, PopupDismissedEventArgs eventArgs)
    {
    }

    private void GiftsSent(int numFriendsSelected)
    {
    }

    private void TrackAction(string genus, string family = null, string value = null)
    {
    }
}
