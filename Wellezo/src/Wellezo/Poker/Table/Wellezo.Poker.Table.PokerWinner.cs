/*
 * Holds one winner of a pot for the table model. The constructor takes the seat, stacks, amount
 * won, hand description and cards from a Winners packet entry, and each property can be set only
 * inside this class.
 */
using System.Collections.Generic;
using Wellezo.Casino.Platform;
using Winner = Wellezo.Casino.Platform.SmartFox.Packets.Response.Winners.Winner;
namespace Wellezo.Poker.Table {
    /// <summary>
    /// Info on why a pot was won stored within the model
    /// </summary>
    public class PokerWinner {
        /// <summary>
        /// previousTableStack does not come from the packet; it is 0 unless the caller passes it,
        /// and OnDefaultWin passes 0.
        /// </summary>
        public PokerWinner(Winner winner, long previousTableStack = 0) {
            seatNumber = winner.seatNumber;
            this.previousTableStack = previousTableStack;
            newTableStack = winner.winnerTableStack;
            // chipsWon is taken from the packet's amount field.
            chipsWon = winner.amount;
            handDescription = winner.handDescription;
            holeCards = winner.holeCards;
            handCards = winner.handCards;
        }
        
        public int seatNumber { get; private set; }
        
        public long previousTableStack { get; private set; }
        
        public long newTableStack { get; private set; }
        
        public long chipsWon { get; private set; }
        
        public string handDescription { get; private set; }
        
        public List<Card> holeCards { get; private set; }
        
        public List<Card> handCards { get; private set; }
    }
}
