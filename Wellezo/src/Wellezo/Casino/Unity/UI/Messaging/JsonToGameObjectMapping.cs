using System;
using UnityEngine;

namespace Wellezo.Casino.Unity.UI.Messaging {
    [Serializable]
    public class JsonToGameObjectMapping {
        /// <summary>
        /// The UI Element to update
        /// </summary>
        public GameObject target;
        /// <summary>
        /// The expected properties in the JSON should being with this value
        /// </summary>
        public string prefix;
        /// <summary>
        /// Denotes whether or not the mapping is for a button
        /// </summary>
        public bool isButton;
    }
}
