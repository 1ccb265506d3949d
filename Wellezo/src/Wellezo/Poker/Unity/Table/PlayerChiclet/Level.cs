/*
 * Inspector references to a level icon and its label.
 */
using UnityEngine;
using Wellezo.Casino.Unity;

namespace Wellezo.Poker.Unity.Table.PlayerChiclet
{
    public class Level : Behavior
    {
        public GameObject icon;
        public GameObject label;
    }
}
