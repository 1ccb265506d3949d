/*
 * Lists the pending table actions, from none through fold to all-in.
 */
namespace Wellezo.Poker.Table
{
	public enum PendingTableAction
	{
		NoSelection,
		Fold,
		CheckFold,
		CheckOrCall,
		CallAny,
		AllIn
	}
}
