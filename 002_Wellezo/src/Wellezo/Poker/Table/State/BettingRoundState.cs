using Wellezo.Casino.Core;
using Wellezo.Casino.Platform.SmartFox;
using Wellezo.Casino.Platform.SmartFox.Entities;
using Wellezo.Casino.Platform.Utility;
using Wellezo.Core.Smartfox;
using Wellezo.Core.Util;
using Wellezo.Framework.Model.Core;
using Wellezo.Framework.Model.EntityAssembly;
using Wellezo.Poker.Feature;
using Wellezo.Poker.Feature.TableTournaments;
using Wellezo.Poker.Level;
using Wellezo.Poker.Model;
using Wellezo.Poker.Tournament;
using Wellezo.Poker.UI.Screens.Template;
using Wellezo.Poker.Unity.Core;
using Wellezo.Poker.Unity.Expression;
using Wellezo.Poker.Unity.Playmaker;
using Wellezo.Poker.UserExperience;
using Wellezo.Poker.UserExperience.DataModel;
using Wellezo.Poker.UserExperience.Layout.Messaging.Display;
using Wellezo.Poker.UserExperience.Messaging.Display;
using Wellezo.Poker.UserExperience.UIElement;
using Wellezo.WSM;

namespace Wellezo.Poker.Table.State
{
	public abstract class BettingRoundState : TableState
	{
		private const string DealerChatFoldKey = "dealerchatV2.playerfolded";

		private const string DealerChatCheckKey = "dealerchatV2.playerchecked";

		private const string DealerChatCallKey = "dealerchatV2.playercalled";

		private const string DealerChatRaiseKey = "dealerchatV2.playerraised";

		private const string DealerChatAllInKey = "dealerchatV2.playerallin";
	}
}
