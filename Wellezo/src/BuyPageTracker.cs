/*
 * Component that pairs a BuyPagePopup with a badge state and a source string, and defines ztrack
 * event strings; its handlers match the popup's displayed and dismissed events and its
 * parameterless gold and chips button-click events.
 */
using Wellezo.Poker.UI.Popups;
using Wellezo.Poker.UI.Screens;
using Wellezo.Casino.Unity.UI.Popups;

public class BuyPageTracker : Wellezo.Casino.Unity.Behavior
{
	public GetChipsButton.BadgeState badgeState;

	public BuyPagePopup buyPagePopup;
	public string buyPageSource;

	#region ztrack Strings
	/// <summary>
	/// Event naming parts grouped by ztrack field: one counter, one kingdom, then source, class,
	/// family and genus values.
	/// </summary>
	const string counter = "purchases";

	const string kingdom = "store";

	const string sourceLobby = "lobby";
	const string sourceSuffixBustOutFlow = "_ooc";

	const string classChips = "chips";
	const string classGold = "gold";
	const string classChipButton = "chip_button";
	const string classGoldButton = "gold_button";

	/// <summary>
	/// Family values mirror BuyPagePopup.DisplaySuccess: Complete, Partial and Fail.
	/// </summary>
	const string familyComplete = "complete";
	const string familyPartial = "partial";
	const string familyFail = "fail";

	const string genusView = "view";
	const string genusClick = "click";
	const string genusClose = "close";
	#endregion

	private void Awake()
	{
	}

	private void Start()
	{
	}

	private void OnDestroy()
	{
	}

	#region ztrack Callbacks
	private void OnBuyPageDisplayed(Popup sender, PopupDisplayedEventArgs e)
	{
	}

	private void OnBuyPageDismissed(Popup sender, PopupDismissedEventArgs e)
	{
	}

	private void OnGoldButtonClicked()
	{
	}

	private void OnChipsButtonClicked()
	{
	}
	#endregion
}
