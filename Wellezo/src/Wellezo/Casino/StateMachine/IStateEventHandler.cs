/*
 * Contract for an object that handles an event a State raises, given the event's key and data.
 */
namespace Wellezo.Casino.StateMachine
{
    public interface IStateEventHandler
    {
        void Execute(State requestingState, string eventKey, object eventData);
    }
}
