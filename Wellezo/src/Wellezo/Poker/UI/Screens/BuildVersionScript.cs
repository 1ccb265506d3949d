/*
 * Writes a build version string into this object's UILabel on start: a platform word, the app
 * version and the server environment, plus the lobby and poker build versions when a
 * VersionLabelControl is in the scene.
 */
using System;

using Wellezo.Core.Util;
using Wellezo.Casino.Unity;
using Wellezo.Poker;
using Wellezo.Poker.Unity.Table;

using UnityEngine;
using Dependencies = Service;
using env = Wellezo.Casino.ServerConfig;
using PokerGameManager = Wellezo.Poker.Table.PokerTableFeature;

namespace Wellezo.Poker.UI.Screens
{
    public class BuildVersionScript : Behavior
    {
        private void Start()
        {
            // The label must be on the same object; otherwise GetComponent returns null.
            UILabel label = GetComponent<UILabel>();

            string platformString;
            switch (Application.platform)
            {
                case RuntimePlatform.IPhonePlayer:
                    platformString = "Apple";

                    break;

                case RuntimePlatform.Android:
                    platformString = "Android ";

                    break;

                default:
                    platformString = "Other ";

                    break;
            }

            // If there is a swf version label, put both build numbers on it, otherwise just the App version
            if (Find<VersionLabelControl>() != null)
            {
                // Dependencies is an alias of Service, so both names reach the same registry.
                label.text = "U" + platformString + Dependencies.Get<BuildIdentifier>().CurrentVersion + @" "
                             + Service.Get<LobbyInfoManager>().BuildVersion +
                             @"(" + env.Environment + ")" +
                             " Poker " + Service.Get<PokerGameManager>().SWFBuildVersion;
            }
            else
            {
                // E.g. on Android with version V in environment E, the text is UnityAndroid V(E).
                label.text = "Unity" + platformString + Dependencies.Get<BuildIdentifier>().CurrentVersion +
                             @"(" + env.Environment + ")";
            }
        }
    }
}
