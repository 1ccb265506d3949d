using System.Collections.Generic;
using Wellezo.Casino.Platform;
namespace Wellezo.Poker.Table {
    /// <summary>
    /// Info on why a pot was won stored within the model
    /// </summary>
    public class PokerWinner {
        public PokerWinner(Winner winner, long previousTableStack) {
            seatNumber = winner.SeatNumber;
            this.previousTableStack = previousTableStack;
            newTableStack = winner.NewTableStack;
            chipsWon = winner.Amount;
            handDescription = winner.HandDescription;
            holeCards = winner.HoleCards;
            handCards = winner.BestHand;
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
