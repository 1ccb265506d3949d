/*
 * A SimpleListDataCachePolicy subtype that adds only a parameterless constructor.
 */
namespace Wellezo.Casino.Platform.DataStore
{
	public class WhiteListDataCachePolicy : SimpleListDataCachePolicy
	{
		public WhiteListDataCachePolicy ()
		{
		}
	}
}
