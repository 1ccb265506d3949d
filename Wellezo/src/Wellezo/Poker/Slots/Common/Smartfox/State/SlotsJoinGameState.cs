/*
 * Forwards join results from this state to the slots session, which it reaches through its state
 * machine. A room join raises the session's joinRoomSuccess event. A game join raises
 * joinGameSuccess, passing the game id, machine name and smart bet through unchanged to
 * subscribers of that event.
 */
using System.Collections.Generic;
using Wellezo.Casino.Platform.SmartFox;
using Wellezo.Casino.Platform.SmartFox.Packets;
using Wellezo.Casino.Platform.SmartFox.Packets.Request;
using Wellezo.Casino.Platform.SmartFox.Packets.Response;
using Wellezo.Casino.StateMachine;
using Wellezo.Casino.Utility;
using Wellezo.Poker.Slots.Common.Smartfox.Packets.Request;
using Wellezo.Poker.Slots.Common.Smartfox.Packets.Response;

namespace Wellezo.Poker.Slots.Common.Smartfox.State
{
    public class SlotsJoinGameState : SlotsState
    {
        private const string Name = "SlotsJoinGameState";

        public SlotsJoinGameState(SlotsStateMachine machine) : base(machine)
        {
            AddSupportedCommand(Wellezo.Casino.Platform.SmartFox.Packets.Response.CasinoJoinRoom.Command, delegate(string command, ISmartFoxPacket packet)
            {
                NotifyJoinRoomReceived();
                return true;
            });
            AddSupportedCommand(Packets.Response.SlotsJoinGame.Command, delegate(string command, ISmartFoxPacket packet)
            {
                Packets.Response.SlotsJoinGame joinGame = (Packets.Response.SlotsJoinGame)packet;
                NotifySlotsJoinGameRecieved(joinGame.gameId, joinGame.currentMachine, joinGame.smartBet);
                return true;
            });
        }

        private void NotifyJoinRoomReceived()
        {
            StateMachine.session.BroadcastJoinRoomReceived();
        }

        private void NotifySlotsJoinGameRecieved(string gameId, string currentMachine, long smartBet)
        {
            StateMachine.session.BroadcastSlotsJoinGameRecieved(gameId, currentMachine, smartBet);
        }
    }
}
