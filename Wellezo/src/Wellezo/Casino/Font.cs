/*
 * Serializable pairing of a Unity font asset with the sizes to use.
 */
namespace Wellezo.Casino
{
    using System;
    using System.Collections.Generic;
    using UnityEngine;

    [Serializable]
    public class Font
    {
        public UnityEngine.Font font;

        public List<int> sizes;
    }
}
