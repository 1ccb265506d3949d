/*
 * Builds the request that asks the server to start a slot game with a given theme. The cmd field
 * reuses SlotMachineModel.LogChannel, so changing that constant also changes the command sent. The
 * tid field takes NEXT_TID from the base class.
 */
using Wellezo.Casino.Platform.SmartFox;
using Wellezo.Casino.Platform.SmartFox.Packets.Request;
using Wellezo.Poker.Slots.Common.Model;

namespace Wellezo.Poker.Slots.Common.Smartfox.Packets.Request
{
    public class SlotsJoinGame : CasinoRequestBase
    {
        private string theme;

        public SlotsJoinGame(int roomId, string theme) : base(roomId)
        {
            this.theme = theme;
        }

        protected override void PopulateDataObject(SmartFoxDataObject dataObject)
        {
            dataObject.PutUtfString("cmd", SlotMachineModel.LogChannel);
            dataObject.PutUtfString("tid", NEXT_TID);
            dataObject.PutUtfString("theme", theme);
        }
    }
}
