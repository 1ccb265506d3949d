/*
 * Contract for reel control: start, stop and anticipation stop, each after a float delay, plus
 * queries for anticipation and spinning state.
 */
namespace Wellezo.Poker.Slots.Common.Model
{
    public interface ISpinHandler
    {
        void SpinReels(float inDelay);
        void StopReels(float inDelay);
        void AnticipationStopReels(float inDelay);
        bool CheckAnticipation();
        bool isSpinning { get; }
    } // ISpinHandler

} // namespace
