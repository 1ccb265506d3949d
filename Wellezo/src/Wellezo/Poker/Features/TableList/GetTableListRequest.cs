using Wellezo.Casino.Network;

namespace Wellezo.Poker.Features.TableList
{
    /// <summary>
    /// Asks the EP for the table list: for each kind of table, the stakes it is played at (TableListFeature's keys).
    /// </summary>
    public class GetTableListRequest : EPRequest
    {
        public const string CommandName = "getTableList";

        public GetTableListRequest() : base(CommandName)
        {
        }
    }
}
