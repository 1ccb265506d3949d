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
		}

		public void LoadData(CheckableList data)
		{
		}
	}
}
