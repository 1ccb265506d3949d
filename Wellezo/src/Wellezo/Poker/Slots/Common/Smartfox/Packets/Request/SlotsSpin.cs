/*
 * Builds the spin request for one game at one bet, with the same cmd value as the join request.
 */
using Wellezo.Casino.Platform.SmartFox;
using Wellezo.Casino.Platform.SmartFox.Packets.Request;
using Wellezo.Poker.Slots.Common.Model;

namespace Wellezo.Poker.Slots.Common.Smartfox.Packets.Request
{
    public class SlotsSpin : CasinoRequestBase
    {
        private string gameId;
        private long bet;
        public SlotsSpin(int roomId, string gameId, long bet) : base(roomId)
        {
            this.gameId = gameId;
            this.bet = bet;
        }

        protected override void PopulateDataObject(SmartFoxDataObject dataObject)
        {
            dataObject.PutUtfString("cmd", SlotMachineModel.LogChannel);
            // The spin request differs from the join request by this var2 field and the game id.
            dataObject.PutUtfString("var2", "playSpin");
            dataObject.PutUtfString("tid", NEXT_TID);
            dataObject.PutUtfString("gid", gameId);
            // The bet travels as a decimal string; for example, 2500 is sent as "2500".
            dataObject.PutUtfString("bet", bet.ToString());
        }
    }
}
