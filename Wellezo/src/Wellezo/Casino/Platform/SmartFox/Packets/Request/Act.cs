/*
 * Base of a table action request: the action goes under "action" as one letter, Fold as "f", Call
 * as "c" and any other value as "r", and the chip amount goes under "chips" only when set.
 */
using System;

namespace Wellezo.Casino.Platform.SmartFox.Packets.Request
{
	public abstract class Act : XtRequestBase
	{
		public enum Action
		{
			Fold,
			Call,
			Raise
		}
		
		public const string FoldString = "f";
		public const string CallString = "c";
		public const string RaiseString = "r";
	
		public Action action;
		public long? chipAmount;
		
		public override string commandKey
		{
			get { return "act"; }
		}

		protected override void PopulateDataObject (SmartFoxDataObject dataObject)
		{
			dataObject.PutUtfString("action", action == Action.Fold ? FoldString : action == Action.Call ? CallString : RaiseString);
			PutOptional(dataObject, "chips", chipAmount);
		}
	}
}
