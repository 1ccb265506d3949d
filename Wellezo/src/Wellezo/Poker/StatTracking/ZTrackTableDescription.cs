/*
 * Immutable pair of a tracking value and its description, both set once by the constructor.
 */
using TableConfiguration = Wellezo.Poker.Table.TableConfiguration;


namespace Wellezo.Poker.StatTracking
{
	public class ZTrackTableDescription
	{
		public string value { get; private set; }
		public string description { get; private set; }
		
		public ZTrackTableDescription(string value, string description) 
		{
			this.value = value;
			this.description = description;
		}
	}
}
