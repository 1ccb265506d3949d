/*
 * Behaviour holding a queue of SmartFox packets, with lifecycle hooks, a handler for a change of
 * active SmartFox session, and one for the leagues user info response command.
 */
using System.Collections.Generic;

using Wellezo.Casino.Platform.SmartFox;
using Wellezo.Casino.Smartfox;
using Wellezo.Casino.Unity;

namespace Wellezo.Poker.Unity.Leagues
{
  public class LeaguesSmartfoxPacketQueing : Behavior
  {
    private Queue<ISmartFoxPacket> packets;

    private void Start()
    {
    }

    private void OnDestroy()
    {
    }

    private void OnNewActiveSession(SmartfoxSession oldSfxSession, SmartfoxSession newSfxSession)
    {
    }

    private void OnLeaguesUserInfoResponse(string commandName, ISmartFoxPacket packet)
    {
    }
  }
}
