using UnityEngine;
using Wellezo.Casino.Unity;
using Wellezo.Casino.Unity.UI.AvatarLevel.ToGen;

namespace Wellezo.Poker.Unity.Table.PlayerChiclet
{
    public class Level : Behavior
    {
        public GameObject icon;
        public GameObject label;
    }
}
