using Wellezo.Core.Util;

using UnityEngine;

namespace Wellezo.Poker.UI.Screens
{
    public class FSMSeatScript : SeatNumberListener
    {
        private const string LogChannel = "FSMSeatScript";

        public PlayMakerFSM fsm;

        public override void SetSeatNumber(int seatNumber)
        {
            if (fsm != null)
            {
                // if seat 9 is passed in (the zero indexed enum value for 9 is 8)
                // we case the value to an int and give the playmaker SeatNumber value 
                // of -1 which means use the UITable numbering.
                // This is bad but playmaker doesn't have a proper set of enums to key off of. 
                if ((int) seatNumber == (int) Seat.NINTH)
                {
                    fsm.FsmVariables.SetVariable<int>("SeatNumber", -1);
                }
                else
                {
                    fsm.FsmVariables.SetVariable<int>("SeatNumber", (int) seatNumber);
                }
            }
            else
            {
                Log.ChannelWarning(LogChannel, "FSMSeatScript needs to have its fsm variable set in the editor !");
            }
        }
    }
}
