/*
 * Models the itemised payouts of a spin in three nested levels. A payout entry has a type and an
 * amount; its optional match details name the match type, symbol and line, and list the matched
 * symbol positions. Each level fills itself from a SmartFox data object through Populate. It
 * builds the level below only when that sub-object is present, so matchDetails and symbols stay
 * null when the server omits them.
 */
using Wellezo.Casino.Platform.SmartFox;
using System.Collections.Generic;

namespace Wellezo.Poker.Slots.Common.Smartfox.Packets.Response
{
    public class SlotsSpinPayoutEntryMatchSymbol
    {
        public string symbolName;
        public int reelId;
        public int positionInReel;

        /// <summary>
        /// Only reelId and positionInReel are read here. The caller fills symbolName afterwards
        /// from the same data object.
        /// </summary>
        public void Populate(SmartFoxDataObject dataObject)
        {
            reelId = dataObject.GetInt("reelId");
            positionInReel = dataObject.GetInt("positionInReel");
        }
    }
    
    public class SlotsSpinPayoutEntryMatchDetails
    {
        private string _matchType;
        private string _symbolId;
        private int _lineId;
        private List<SlotsSpinPayoutEntryMatchSymbol> _symbols;

        public SlotsSpinPayoutEntryMatchDetails()
        {
        }

        public string matchType
        {
            get { return _matchType; }
            private set { _matchType = value; }
        }

        public string symbolId
        {
            get { return _symbolId; }
            private set { _symbolId = value; }
        }

        public int lineId
        {
            get { return _lineId; }
            private set { _lineId = value; }
        }

        public List<SlotsSpinPayoutEntryMatchSymbol> symbols
        {
            get { return _symbols; }
            private set { _symbols = value; }
        }

        public void Populate(SmartFoxDataObject dataObject)
        {
            matchType = dataObject.GetUtfString("matchType");
            symbolId = dataObject.GetUtfString("symbolId");
            lineId = dataObject.GetInt("lineId");
            // The symbols arrive as an object keyed by the integers "0", "1", "2"… rather than as a
            // list. The list follows the key enumeration order.
            SmartFoxDataObject symbolsDataObject = dataObject.GetClass("symbols");
            if (symbolsDataObject != null)
            {
                symbols = new List<SlotsSpinPayoutEntryMatchSymbol>();
                foreach (string key in symbolsDataObject.Keys)
                {   
                    SmartFoxDataObject payoutDataObject = symbolsDataObject.GetClass(key);
					// A key whose value is not an object is skipped, so the list can be shorter
					// than the key count.
					if (payoutDataObject != null) 
					{
						SlotsSpinPayoutEntryMatchSymbol symbol = new SlotsSpinPayoutEntryMatchSymbol();
                    	symbol.Populate(payoutDataObject);
                    	symbol.symbolName = payoutDataObject.GetUtfString("symbolName");
                    	symbols.Add(symbol);
					}
                    
                }
            }
        }
    }
    
    public class SlotsSpinPayoutEntry
    {
        private string _payoutType;
        private long _payoutAmount;
        private SlotsSpinPayoutEntryMatchDetails _matchDetails;
        

        public SlotsSpinPayoutEntry()
        {
        }

        public string payoutType
        {
            get { return _payoutType; }
            private set { _payoutType = value; }
        }

        public long payoutAmount
        {
            get { return _payoutAmount; }
            private set { _payoutAmount = value; }
        }

        public SlotsSpinPayoutEntryMatchDetails matchDetails
        {
            get { return _matchDetails; }
            private set { _matchDetails = value; }
        }

        /// <summary>
        /// payoutAmount is stored exactly as the server sends it. Details are built only when
        /// "matchDetails" is present; otherwise matchDetails keeps its current value, which is null
        /// on a new entry.
        /// </summary>
        public void Populate(SmartFoxDataObject dataObject, long bet)
        {
            payoutType = dataObject.GetUtfString("payoutType");
            payoutAmount = dataObject.GetLong("payoutAmount");
            SmartFoxDataObject detailsDataObject = dataObject.GetClass("matchDetails");
            if (detailsDataObject != null)
            {
                SlotsSpinPayoutEntryMatchDetails details = new SlotsSpinPayoutEntryMatchDetails();
                details.Populate(detailsDataObject);
                
                matchDetails = details;
            }
        }
    }
}
