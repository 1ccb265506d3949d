/*
 * Records login-flow analytics as an app-wide singleton. A flow opens with BeginAuthFlow, which
 * takes the flow source and whether saved credentials are in use. The public On methods mark
 * screen views, button clicks, login and fetch steps. The private Track helper takes an input
 * value plus a kingdom, phylum, genus and milestone, from broadest to narrowest. The tracker holds
 * a StatTimeTracker as loginTimer and an AuthFlowState as currentState.
 */
using System;

using Wellezo.Casino.Utility;

namespace Wellezo.Casino.Tracking.ZTrack.Tracker {
	public class AuthFlowTracker : Singleton<AuthFlowTracker>, IDisposable {
		public const string Channel = "AuthFlowTracker";

		/// <summary>
		/// A StatTimeTracker, so any timing here rests on its Stopwatch.
		/// </summary>
		private StatTimeTracker loginTimer;
		private AuthFlowState currentState;
		/// <summary>
		/// Same names as the BeginAuthFlow parameters.
		/// </summary>
		private AuthFlowSource source;
		private bool isUsingSavedCredential;
		private string appVersion;
		
		/// <summary>
		/// Counter names; each matches one AuthFlowState value other than Undefined, e.g.
		/// SFXConnect with sfx_connect.
		/// </summary>
		private const string ZtrackCounterPostServerEP = "post_server_ep";
		private const string ZtrackCounterSFXConnect = "sfx_connect";
		private const string ZtrackCounterSFXLogin = "sfx_login";
		private const string ZtrackCounterSNAuth = "sn_auth";
		private const string ZtrackCounterScreenLoad = "screen_load";
		private const string ZtrackCounterServerEP = "server_ep";
		/// <summary>
		/// Kingdom values come in a plain set (start, success, fail) and a client_ prefixed set,
		/// alongside click, view and id_mapping.
		/// </summary>
		private const string ZtrackKingdomClick = "click";
		private const string ZtrackKingdomClientStart = "client_start";
		private const string ZtrackKingdomClientFail = "client_fail";
		private const string ZtrackKingdomClientSuccess = "client_success";
		private const string ZtrackKingdomIDMapping = "id_mapping";
		private const string ZtrackKingdomStart = "start";
		private const string ZtrackKingdomSuccess = "success";
		private const string ZtrackKingdomFail = "fail";
		private const string ZtrackKingdomView = "view";
		/// <summary>
		/// Phylum values. OnAuthScreenView and OnAuthButtonClick take the phylum as a plain string,
		/// so callers are not limited to these two.
		/// </summary>
		private const string ZtrackPhylumCreate = "create";
		private const string ZtrackPhylumLogin = "login";
		/// <summary>
		/// Class values, one per AuthFlowSource member except Undefined, e.g. Cold with cold.
		/// </summary>
		private const string ZtrackClassCold = "cold";
		private const string ZtrackClassWarm = "warm";
		private const string ZtrackClassReconnect = "reconnect";
		private const string ZtrackClassSignout = "signout";
		private const string ZtrackClassLobby = "lobby";
		private const string ZtrackClassCrash = "crash";
		/// <summary>
		/// Genus values; levers, experiments and fetch_sfx share names with the fetch regions
		/// below.
		/// </summary>
		private const string ZtrackGenusAll = "all";
		private const string ZtrackGenusLevers = "levers";
		private const string ZtrackGenusExperiments = "experiments";
		private const string ZtrackGenusSavedAuth = "saved_auth";
		private const string ZtrackGenusPromptAuth = "prompt_auth";
		private const string ZtrackGenusFetchSFX = "fetch_sfx";

		/// <summary>
		/// Undefined has no matching class string.
		/// </summary>
		public enum AuthFlowSource {
			Undefined,
			Cold,
			Warm,
			Reconnect,
			Signout,
			Lobby,
			Crash
		}
		
		public AuthFlowTracker() {
		}

		public void Dispose() {
		}

		public void OnScreenLoaded(string screenName) {
		}

		public void BeginAuthFlow(AuthFlowSource source, bool isUsingSavedCredential) {
			this.source = source;
			this.isUsingSavedCredential = isUsingSavedCredential;
		}

		#region Auth screen views
		public void OnLoginScreenView() {
		}

		/// <summary>
		/// milestone defaults to null, as on the fetch and connect Fail methods.
		/// </summary>
		public void OnAuthScreenView(string phylum, string milestone = null) {
		}
		
		public void OnSecureGuestLoginScreenView() {
		}
		#endregion

		#region Buttons clicks on auth screen
		public void OnAuthButtonClick(string phylum, string genus) {
		}
		#endregion

		#region Login operation
		public void OnLoginStarted() {
		}
		
		public void OnLoginComplete() {
		}
		
		/// <summary>
		/// Unlike the other Fail methods, this one takes a numeric error code and a
		/// CheckableDictionary payload instead of a milestone.
		/// </summary>
		public void OnLoginFailed(int errorCode, CheckableDictionary payload) {
		}
		#endregion

		#region Fetch levers
		public void OnGetLeversStart() {
		}
		
		public void OnGetLeversCompleted() {
		}
		
		public void OnGetLeversFail(string milestone = null) {
		}
		#endregion

		#region Fetch experiments
		public void OnGetExperimentsStart() {
		}
		
		public void OnGetExperimentsCompleted() {
		}
		
		public void OnGetExperimentsFail(string milestone = null) {
		}
		#endregion

		#region Fetch sfx
		public void OnFetchSFXStart() {
		}
		
		public void OnFetchSFXComplete() {
		}
		
		public void OnFetchSFXFail(string milestone = null) {
		}
		#endregion

		#region SFX operation
		public void OnSFXConnectComplete() {
		}
		
		public void OnSFXConnectFail(string milestone = null) {
		}
		
		public void OnSFXLoginComplete() {
		}
		#endregion
		
		#region private tracking functions
		/// <summary>
		/// The six helpers form a plain group and a Client group, matching the two sets of kingdom
		/// strings; all of their parameters are optional.
		/// </summary>
		private void TrackStart(string genus = null, string milestone = null) {
		}
		
		private void TrackSuccess(string genus = null, string milestone = null) {
		}
		
		private void TrackFail(string genus = null, string milestone = null) {
		}
		
		private void TrackClientStart(string genus = null, string milestone = null) {
		}
		
		private void TrackClientSuccess(string genus = null, string milestone = null) {
		}
		
		private void TrackClientFail(string genus = null, string milestone = null) {
		}

		/// <summary>
		/// inputValue and kingdom are required; phylum, genus and milestone narrow the event
		/// further and may be left null.
		/// </summary>
		private void Track(string inputValue, string kingdom, string phylum = null, string genus = null, string milestone = null) {
		}

		private void RestartTimer() {
		}
		
		private enum AuthFlowState{
			Undefined,
			SNAuth,
			ServerEP,
			PostServerEP,
			SFXConnect,
			SFXLogin,
			ScreenLoad
		}
		#endregion
	}
}
