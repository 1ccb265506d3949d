/*
 * Lets the user opt in or out of the season's sweepstakes and labels the screen's buttons. Opting
 * in or out first sends a request event to the PlayMaker FSM and logs a click stat in the same
 * call. The call to the leagues feature goes into a delegate passed to StartCoroutine with 1f.
 * Opting in also sends a response event to the FSM from inside that delegate. When the leagues
 * feature loads, the texts it returns are attached to the tweens on this object as
 * UpdateButtonText interactions.
 */
using System.Collections.Generic;

using UnityEngine;

using Wellezo.Casino.FeatureFramework;
using Wellezo.Casino.Unity;
using Wellezo.Framework.Lib.Tracking;
using Wellezo.Poker.Features.Leagues;
using Wellezo.Zap.Platform;
using Wellezo.Casino;

namespace Wellezo.Poker.Unity.Leagues.EndOfSeason
{
  public class SweepstakesView : Behavior
  {
    private const string EnterSweepstakesButtonTextKey = "enterSweepstakesButtonText";
    private const string SubmitEmailButtonTextKey = "submitEmailButtonText";
    private const string DoneButtonTextKey = "doneButtonText";
    private const string UpdateButtonTextEvent = "UpdateButtonText";

    public UIInput emailEntryField;
    private int seasonIdForSweepstakes;
    public UILabel headerLabel;
    public UILabel subHeaderLabel;
    public UILabel entryPointLabel;
    public UILabel emailHeaderLabel;
    public UILabel emailConfirmationHeaderLabel;
    public UILabel emailConfirmationMessageLabel;
    public UILabel finePrintLabel;

    public PlayMakerFSM fsm;
    private bool didLoadFeature;

    private void Start()
    {
      CasinoApp.Instance.features.Request(LeaguesFeature.PrefabName, OnLeaguesFeatureInitialized);
    }

    private void OnDestroy()
    {
      CasinoApp.Instance.features.RemoveInitializationHandlerForFeature(LeaguesFeature.PrefabName, OnLeaguesFeatureInitialized);
    }

    public void OptInToSweepstakes()
    {
      // The FSM gets the request event here, before the delegate runs, and the response event only
      // from inside the delegate.
      fsm.SendEventSafe("HandleOptInSweepsRequest");

      StartCoroutine(
          delegate
          {
            // The email is read inside the delegate, so whatever the field holds when the delegate
            // runs is what gets sent, not its value at the click.
            string email = emailEntryField.value;
            LeaguesFeature leaguesFeature = CasinoApp.Instance.features.GetFeature(LeaguesFeature.PrefabName) as LeaguesFeature;

            if (null != leaguesFeature)
            {
              leaguesFeature.SendOptInSweepstakesRequest(email);
            }

            // Sent whether or not the feature was found, so the FSM gets its response event in
            // both cases.
            fsm.SendEventSafe("HandleOptInSweepsResponse");
          }, 1f);

      Dictionary<string, string> userDetails = new Dictionary<string, string>();

      // The genus depends on the email field: any text logs SweepstakesRequestEmail, an empty or
      // null field logs SweepstakesRequestSocial.
      StatsManager.Instance.LogCount(StatsConfigUnity.LeaguesBoard, StatsConfigUnity.SweepstakesKingdom,
                                     string.Empty, StatsConfigUnity.OptInSweepstakesPhylum, string.Empty,
                                     StatsConfigUnity.ClickFamily, !string.IsNullOrEmpty(emailEntryField.value) ? StatsConfigUnity.SweepstakesRequestEmail : StatsConfigUnity.SweepstakesRequestSocial, userDetails);
    }

    public void OptOutOfSweepstakes()
    {
      fsm.SendEventSafe("HandleOptOutSweepsRequest");

      StartCoroutine(
          delegate
          {
            LeaguesFeature leaguesFeature = CasinoApp.Instance.features.GetFeature(LeaguesFeature.PrefabName) as LeaguesFeature;

            if (null != leaguesFeature)
            {
              leaguesFeature.SendOptOutSweepstakesRequest();
            }
          }, 1f);

      Dictionary<string, string> userDetails = new Dictionary<string, string>();

      StatsManager.Instance.LogCount(StatsConfigUnity.LeaguesBoard, StatsConfigUnity.SweepstakesKingdom,
                                     string.Empty, StatsConfigUnity.OptOutSweepstakesPhylum, string.Empty,
                                     StatsConfigUnity.ClickFamily, string.Empty, userDetails);
    }

    // Called by the Feature when it is ready.
    private void OnLeaguesFeatureInitialized(Feature genericFeature, string name, bool successful)
    {
      // The handler unregisters itself so the button texts are requested only once per view.
      CasinoApp.Instance.features.RemoveInitializationHandlerForFeature(LeaguesFeature.PrefabName, OnLeaguesFeatureInitialized);

      LeaguesFeature leaguesFeature = genericFeature as LeaguesFeature;

      if (leaguesFeature != null)
      {
        leaguesFeature.GetOptInSweepsTextByEmail(0, AddButtonTexts);
      }
    }

    /// <summary>
    /// Matches each NOTNGUITween on this GameObject by its Name, which must be this object's name
    /// and a key joined by exactly one dot. The key picks the button text, and a tween with a
    /// TriggerKey gets that key and a dot prefixed to the text. For example, on an object named
    /// Sweeps, a tween named Sweeps.doneButtonText with TriggerKey tap receives an interaction
    /// carrying tap followed by a dot and the done button text. A tween named Sweeps.a.b splits
    /// into three parts and is skipped.
    /// </summary>
    private void AddButtonTexts(SweepstakesEosTexts sweepstakesEosTexts)
    {
      NOTNGUITween[] tweens = GetComponents<NOTNGUITween>();

      foreach (NOTNGUITween tween in tweens)
      {
        const string delimiter = ".";
        string[] nameSplit = tween.Name.Split('.');

        // name here is the component's own GameObject name, not a parameter.
        if (nameSplit.Length == 2 && nameSplit[0] == name)
        {
          string listenerKey = nameSplit[1];
          string triggerKey = tween.TriggerKey;

          if (listenerKey == EnterSweepstakesButtonTextKey)
          {
            string buttonText = sweepstakesEosTexts.enterSweepstakesButton;

            if (!string.IsNullOrEmpty(triggerKey))
            {
              buttonText = string.Concat(triggerKey, delimiter, buttonText);
            }

            Interaction interaction = new Interaction(UpdateButtonTextEvent, buttonText);

            tween.AddInteraction(interaction);
          }
          else if (listenerKey == SubmitEmailButtonTextKey)
          {
            string buttonText = (sweepstakesEosTexts.submitEmailButton);

            if (!string.IsNullOrEmpty(triggerKey))
            {
              buttonText = string.Concat(triggerKey, delimiter, buttonText);
            }

            Interaction interaction = new Interaction(UpdateButtonTextEvent, buttonText);

            tween.AddInteraction(interaction);
          }
          else if (listenerKey == DoneButtonTextKey)
          {
            string buttonText = sweepstakesEosTexts.doneButton;

            if (!string.IsNullOrEmpty(triggerKey))
            {
              buttonText = string.Concat(triggerKey, delimiter, buttonText);
            }

            Interaction interaction = new Interaction(UpdateButtonTextEvent, buttonText);

            tween.AddInteraction(interaction);
          }
        }
      }
    }
  }
}
