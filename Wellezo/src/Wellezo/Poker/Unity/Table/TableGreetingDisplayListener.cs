/*
 * Table greeting receiver that mirrors the greeting's visibility: showing or hiding it activates
 * or deactivates every listed GameObject and enables or disables every listed MonoBehaviour; the
 * greeting text is ignored.
 */
using System.Collections.Generic;
using Wellezo.Casino.Unity;
using Wellezo.Casino.Utility;
using UnityEngine;

namespace Wellezo.Poker.Unity.Table
{
    public class TableGreetingDisplayListener : Behavior, ITableGreetingReceiver
    {
        public List<GameObject> targetObjects;
        public List<MonoBehaviour> targetBehaviors;

        public bool matchTableGreetingDisplay;

        public void DisplayTableGreetingText(bool displayed)
        {
            foreach (GameObject tgtObj in targetObjects)
            {
                tgtObj.SetActive(displayed);
            }

            foreach (MonoBehaviour tgtObj in targetBehaviors)
            {
                tgtObj.enabled = displayed;
            }
        }

        public void SetTableGreetingText(string text)
        {
        }
    }
}
