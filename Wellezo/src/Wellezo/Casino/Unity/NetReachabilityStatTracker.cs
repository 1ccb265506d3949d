/*
 * Holds the fixed counter, kingdom, phylum and value strings and the default class name for a
 * network switch stat, with one handler per reachability change and a per-class ReportStat.
 */
namespace Wellezo.Casino.Unity
{
	public class NetReachabilityStatTracker : Behavior
	{
		private const string Counter = "flow";

		private const string Kingdom = "network";

		private const string Phylum = "switch";

		private const string Value = "1";

		private const string DefaultClass = "unsupported";

		private string family;

		private string genus;

		// Use this for initialization
		public void Awake()
		{
		}

		// Use this for initialization
		public void Start()
		{
		}

		public void Destroy()
		{
		}

		private void HandleLostReachability()
		{
		}

		private void HandleGainedCarrierDataNet()
		{
		}

		private void HandleGainedLocalAreaNet()
		{
		}

		private void ReportStat(string className)
		{
		}
	}
}
