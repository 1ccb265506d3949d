using Wellezo.Casino.Core;
using Wellezo.Casino.Platform.SmartFox;
using Wellezo.Casino.Platform.SmartFox.Entities;
using Wellezo.Core.Smartfox;
using Wellezo.Core.Util;
using Wellezo.Framework.Model.Core;
using Wellezo.Framework.Model.EntityAssembly;
using Wellezo.Poker.Feature;
using Wellezo.Poker.Unity.Core;
using Wellezo.Poker.Unity.Expression;
using Wellezo.Poker.Unity.Playmaker;
using Wellezo.Poker.UserExperience.DataModel;
using Wellezo.Poker.UserExperience.Messaging.Display;
using Wellezo.Poker.UserExperience.UIElement;

namespace Wellezo.Poker.Table.State
{
	public class HandSetupState : TableState
	{
		public new const string Name = "HandSetupState";

		private const string DealerChatPostBigBlindKey = "dealerchatV2.postedbigblind";

		private const string DealerChatPostSmallBlindKey = "dealerchatV2.postedsmallblind";

		private new const string DealerChatPostBlindKey = "dealerchatV2.postedblinds";
	}
}
