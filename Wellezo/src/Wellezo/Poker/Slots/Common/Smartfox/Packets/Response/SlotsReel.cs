/*
 * Reads one reel's result from a server data object: its position from the "position" key and
 * whether it is locked from the "lock" key.
 */
using Wellezo.Casino.Platform.SmartFox;

namespace Wellezo.Poker.Slots.Common.Smartfox.Packets.Response
{
    public class SlotsReel
    {
        public int position;
        public bool isLocked;

        public void Populate(SmartFoxDataObject dataObject)
        {
            position = dataObject.GetInt("position");
            isLocked = dataObject.GetBool("lock");
        }

    }

}
