/*
 * Table message kinds: None is 0 and JoiningNewTable is 1.
 */
using Wellezo.Casino.Platform;
using Wellezo.Casino.Utility;

namespace Wellezo.Poker.Features.TableMessager
{
	public enum TableMessageType
	{
	    None = 0,
		JoiningNewTable = 1
	}
	
}
