using Wellezo.Casino.Auth;
using Wellezo.Casino.FeatureFramework;
using Wellezo.Casino.Utility;

namespace Wellezo.Poker.Features.Quests
{
    /// <summary>
    /// The player's quests, whose actions (such as a tap on a Zade ad) complete them. The back end hands out no
    /// quests in this tree and no feature attribute registers this one, so the registry has none to give.
    /// </summary>
    public class QuestFeature : InstantFeature
    {
        public bool HasAvailableQuests()
        {
            return false;
        }

        public void CompleteActionForQuest(UserData user, string questId, string actionEvent, CheckableDictionary actionData, FeatureInitializedHandler callback)
        {
        }
    }
}
