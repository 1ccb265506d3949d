using System.Collections.Generic;
using Wellezo.Poker.UI.Messaging;

namespace Wellezo.Casino
{
	/// <summary>
	/// The data sources messaging popups keep their values in, by key: the first ask of a key makes its source.
	/// </summary>
	public partial class CasinoApp
	{
		private readonly Dictionary<string, MemoryDataSource> dataSources = new Dictionary<string, MemoryDataSource>();

		public object GetDataSource(string key)
		{
			if (string.IsNullOrEmpty(key))
			{
				return null;
			}
			MemoryDataSource source;
			if (!this.dataSources.TryGetValue(key, out source))
			{
				source = new MemoryDataSource(key);
				this.dataSources[key] = source;
			}
			return source;
		}

		public void RemoveDataSource(string key)
		{
			this.dataSources.Remove(key);
		}
	}
}
