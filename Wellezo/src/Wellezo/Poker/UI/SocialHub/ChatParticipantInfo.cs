/*
 * Holds one chat participant's id and image address, stored by the constructor exactly as passed,
 * without checks.
 */
using UnityEngine;
using Wellezo.Casino.Auth;

namespace Wellezo.Poker.UI.SocialHub
{
    public class ChatParticipantInfo
    {
        public long zLiveId;
        public string imageUrl;

        public ChatParticipantInfo(long zLiveId, string imageUrl)
        {
            this.zLiveId = zLiveId;
            this.imageUrl = imageUrl;
        }
    }
}
