/*
 * Carries one pay table row: a symbol's name, its sprite name and its payout strings, all fixed by
 * the constructor. The private setters discard assignments, but the payouts array is returned by
 * reference, so its elements can still change.
 */
using Wellezo.Poker.Slots.Common.Model;

namespace Wellezo.Poker.Slots.Common.Model
{
    public class SlotMachinePayTableSymbolModel
    {
        private string _symbolName;
        private string _symbolSprite;
        private string[] _symbolPayouts;
        
        public SlotMachinePayTableSymbolModel( string name, string spriteName, string[] payouts )
        {
            _symbolName = name;
		    _symbolSprite = spriteName;
            _symbolPayouts = payouts;
        }
        
        public string symbolName
        {
            get{return _symbolName;}
            private set { }
        }
        
        public string symbolSprite
        {
            get{return _symbolSprite;}
            private set { }
        }
        
        public string[] symbolPayouts
        {
            get{ return _symbolPayouts;}
            private set { }
        }  
    }
}
