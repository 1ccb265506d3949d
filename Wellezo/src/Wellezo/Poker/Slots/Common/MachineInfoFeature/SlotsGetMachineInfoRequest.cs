using Wellezo.Casino.Network;

namespace Wellezo.Poker.Slots.Common.MachineInfoFeature
{
	/// <summary>
	/// Asks the web back end for one slot machine's setup by its name; the answer holds it under
	/// MachineInfoKey.
	/// </summary>
	public class SlotsGetMachineInfoRequest : AjaxRequest
	{
		public const string Action = "slotsGetMachineInfo";
		public const string MachineNameKey = "machineName";
		public const string MachineInfoKey = "machineInfo";

		public SlotsGetMachineInfoRequest(string machineName) : base(Action)
		{
			AddParameter(MachineNameKey, machineName);
		}
	}
}
