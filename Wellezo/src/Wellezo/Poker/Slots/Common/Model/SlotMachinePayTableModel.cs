/*
 * Holds a pay table as a list of per-symbol payout models that starts empty; the write-only
 * symbolPayoutsList replaces it with the reference it is given.
 */
using System.Collections.Generic;
using System.Collections;
using Wellezo.Poker.Slots.Common.Model;

namespace Wellezo.Poker.Slots.Common.Model
{
    public class SlotMachinePayTableModel
    {
        private IList<SlotMachinePayTableSymbolModel> _symbolPayouts = new List<SlotMachinePayTableSymbolModel>();
        
        public SlotMachinePayTableModel() 
        {
        }
        
        public IList<SlotMachinePayTableSymbolModel> symbolPayoutsList
        {
            set { _symbolPayouts = value; }
        }
           
        
        
        
        private void LoadData()
        {
        }
    }
    
}
