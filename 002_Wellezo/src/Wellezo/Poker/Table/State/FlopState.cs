using Wellezo.Casino.Core.Asset;
using Wellezo.Casino.Platform.SmartFox;
using Wellezo.Casino.Platform.SmartFox.Entities;
using Wellezo.Casino.Platform.Utility;
using Wellezo.Core.Smartfox;
using Wellezo.Core.Util;
using Wellezo.Framework.Model.Core;
using Wellezo.Framework.Model.EntityAssembly;
using Wellezo.Poker.Feature;
using Wellezo.Poker.Feature.TableTournaments;
using Wellezo.Poker.UI.Screens;
using Wellezo.Poker.Unity;
using Wellezo.Poker.Unity.Core;
using Wellezo.Poker.Unity.Expression;
using Wellezo.Poker.Unity.Playmaker;
using Wellezo.Poker.UserExperience.DataModel;
using Wellezo.Poker.UserExperience.Messaging.Display;
using Wellezo.Poker.UserExperience.UIElement;
using Wellezo.WSM;

namespace Wellezo.Poker.Table.State
{
	public class FlopState : BettingRoundState
	{
		public new const string Name = "FlopState";
	}
}
