using System.Collections.Generic;
using UnityEngine;

namespace Wellezo.Poker.UI.SocialHub
{
    /// <summary>
    /// Private chat-optimized <see cref="UITable"/> that minimizes the number of Reposition() are attempted.
    /// </summary>
    public class PrivateChatUITable : UITable 
    {
        protected override void Sort(List<UnityEngine.Transform> list) 
        {
        }
    }
}
