using UnityEngine;
using Wellezo.Casino.Network;
using Wellezo.Casino.Unity.UI.Popups;
using Wellezo.Casino.Utility;
using Wellezo.Poker.Auth;
using Wellezo.Poker.UI.Profile;

namespace Wellezo.Poker.UI.Profile
{
	public class ReportAbusePopup : Popup
	{
		public const string PopupName = "ReportAbusePopup";

		public UIPopupList categoryPopupList;
		public UIPopupList subcategoryPopupList;
		public UILabel reasonLabel;

		public string abuserZid;

		private string DefaultCategoryKey;
		private string DefaultSubcategoryKey;

		/// <summary>
		/// A list of abuse categories a user can choose to report the abuser
		/// has the category name as the popup text and an associated
		/// list of sub categories for the category
		/// </summary>
		/// <example>
		/// AbuseCategory 1
		///     Sub-Category 1.1
		///     Sub-category 1.2
		/// AbuseCategory 2
		///     Sub-category 2.1
		///     Sub-category 2.2
		/// </example>
		private CheckableDictionary abuseCategories;

		/// <summary>
		/// This is the dictionary which corresponds to the selected sub category
		/// to the abuserCategory. The keys are the text for the sub-category,
		/// and the values are the abuseCategoryId for the sub-category.
		/// </summary>
		/// <example>
		/// Sub-Category 1.1
		/// Sub-Category 1.2
		/// </example>
		private CheckableDictionary selectedSubcategory;

		/// <summary>
		/// The integer categoryCode is the abuseCategoryId for a sub-category which is
		/// sent if someone makes a report abuse
		/// </summary>
		private int categoryCode;

		/// <summary>
		/// Starting method on the popup
		/// </summary>
		public override void Start()
		{
		}

		/////////////////
		// Report Abuse
		////////////////

		/// <summary>
		/// Called when the submit button is pressed, sends a post request with
		/// the user provided details, only stops the press events and changes the text label
		/// </summary>
		public void OnSubmit()
		{
		}

		/// <summary>
		/// Handles the successful request, enables the buttons and other features to make
		/// the player ready to report another user and makes text appear stating that the report
		/// was made
		/// </summary>
		/// <param name="response">The response from the server.</param>
		private void HandleReportAbuseResponse(AjaxResponse response)
		{
		}

		private void OnReportAbuseSuccessPopupLoaded(GameObject popup)
		{
		}

		private void OnReportAbuseSuccessPopupDismissed(Popup sender, PopupDismissedEventArgs e)
		{
		}

		/// <summary>
		/// Take the categories which are the keys in a key value pair with the
		/// value being another key value pair where 1 is just a dummy and completes the
		/// key value pair syntax, and 2 are the keys of the subcasegroy. Populates abuse
		/// categories and returns void.
		/// </summary>
		/// <param name="categories">dictionary of abuse categories</param>
		public void InitFromCategoriesData(CheckableDictionary categories)
		{
		}

		/// <summary>
		/// Uses the categories, the first item is always the key
		/// We also provide the ability to jump between categories
		/// if there is a conflict between what we want to jump to
		/// and what exists in the list.
		/// </summary>
		private void OnCategoryChanged()
		{
		}

		/// <summary>
		/// Sets the sub category code using ID so we can associate
		/// it with an identity and make sense of it later. Uses the normal dictionary format to do
		/// this but does not use the index. The category code relies on
		/// the data being stored.
		/// </summary>
		private void OnSubcategoryChanged()
		{
		}
	}
}
