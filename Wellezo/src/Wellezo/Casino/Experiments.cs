/*
 * Maps experiment names to unsigned variant numbers loaded from a CheckableList, with Default as
 * the zero variant.
 */
using System.Collections.Generic;
using Wellezo.Casino.Utility;

namespace Wellezo.Casino
{
	public class Experiments
	{
		private const uint Default = 0u;

		private const string KeyName = "n";

		private const string KeyValue = "v";

		private Dictionary<string, uint> variants;

		public Experiments()
		{
			this.variants = new Dictionary<string, uint>();
		}

		/// <summary>
		/// Takes each entry's experiment name under "n" and its variant under "v".
		/// </summary>
		public void LoadData(CheckableList data)
		{
			for (int i = 0; i < data.Count; i++)
			{
				CheckableDictionary experiment = data[i] as CheckableDictionary ?? new CheckableDictionary(data[i] as Dictionary<string, object>);
				this.variants[experiment.GetChecked<string>(KeyName, null)] = experiment.GetChecked<uint>(KeyValue, Default);
			}
		}

		/// <summary>
		/// The variant loaded for the experiment, or Default when it has none.
		/// </summary>
		public uint GetVariant(string name)
		{
			uint variant;
			return this.variants.TryGetValue(name, out variant) ? variant : Default;
		}
	}
}
