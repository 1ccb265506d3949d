/*
 * Holds the on-screen texts of the sweepstakes flow, read once from a dictionary of text copies
 * stored under short keys. The texts cover a header, a subheader, entry points, the email prompt
 * and its confirmation, and three button labels. Every property has a private setter, so these
 * texts are set only in the constructor.
 */
using Wellezo.Casino.Utility;

namespace Wellezo.Poker.Features.Leagues
{
	public class SweepstakesEosTexts : System.IDisposable
	{
		/// <summary>
		/// Short key names in the server's text dictionary. Each key must match the server exactly,
		/// because a mismatch only shows up as a null text.
		/// </summary>
		private const string HeaderKey = "h";
		private const string SubHeaderKey = "s";
		private const string EntryPointKey = "ep";
		private const string EmailHeaderKey = "eh";
		private const string EmailConfirmationHeaderKey = "ech";
		private const string EmailConfirmationMessageKey = "ecm";
		private const string EnterSweepstakesButtonKey = "esb";
		private const string SubmitEmailButtonKey = "sb";
		private const string DoneButtonKey = "db";

		protected bool isDisposed;

		public string header { get; private set; }

		public string subHeader { get; private set; }

		public string entryPoints { get; private set; }

		public string emailHeader { get; private set; }

		public string emailConfirmationHeader { get; private set; }

		public string emailConfirmationMessage { get; private set; }

		public string enterSweepstakesButton { get; private set; }

		public string submitEmailButton { get; private set; }

		public string doneButton { get; private set; }

		/// <summary>
		/// Each read passes null as its default, so a key that is missing from textCopies leaves
		/// that text null instead of failing the whole object.
		/// </summary>
		public SweepstakesEosTexts(CheckableDictionary textCopies)
		{
			this.header = textCopies.GetObject<string>(HeaderKey, null);
			this.subHeader = textCopies.GetObject<string>(SubHeaderKey, null);
			this.entryPoints = textCopies.GetObject<string>(EntryPointKey, null);
			this.emailHeader = textCopies.GetObject<string>(EmailHeaderKey, null);
			this.emailConfirmationHeader = textCopies.GetObject<string>(EmailConfirmationHeaderKey, null);
			this.emailConfirmationMessage = textCopies.GetObject<string>(EmailConfirmationMessageKey, null);
			this.enterSweepstakesButton = textCopies.GetObject<string>(EnterSweepstakesButtonKey, null);
			this.submitEmailButton = textCopies.GetObject<string>(SubmitEmailButtonKey, null);
			this.doneButton = textCopies.GetObject<string>(DoneButtonKey, null);
		}

		public void Dispose()
		{
		}

		protected virtual void Dispose(bool disposing)
		{
		}
	}
}
