using System.Collections.Generic;

namespace Economy
{
	/// <summary>
	/// The file side of the user account: properties, balances and inventory, each in its own
	/// store, written when they have changed and read back at the next start.
	/// </summary>
	public partial class UserAccountFileDao
	{
		private Dictionary<string, string> properties = new Dictionary<string, string>();

		/// <summary>
		/// Reads the account kept by the last run.
		/// </summary>
		public void Load()
		{
			lock (userAccountLock) {
				foreach (Dictionary<string, object> record in FileUtil.Instance.Read(FileUtil.DatabaseType.UserBalances)) {
					balances[(string)record["code"]] = System.Convert.ToInt64(record["amount"]);
				}
				foreach (Dictionary<string, object> record in FileUtil.Instance.Read(FileUtil.DatabaseType.UserInventory)) {
					inventory[(string)record["code"]] = System.Convert.ToInt64(record["amount"]);
				}
				foreach (Dictionary<string, object> record in FileUtil.Instance.Read(FileUtil.DatabaseType.UserProperties)) {
					properties[(string)record["key"]] = (string)record["value"];
				}
			}
		}

		public Dictionary<string, long> Balances
		{
			get { lock (userAccountLock) { return new Dictionary<string, long>(balances); } }
		}

		public void SetBalances(Dictionary<string, long> newBalances)
		{
			lock (userAccountLock) {
				balances = new Dictionary<string, long>(newBalances);
				userAccountChanged = true;
			}
		}

		private void FlushUserAccountProperties()
		{
			lock (userAccountLock) {
				List<Dictionary<string, object>> records = new List<Dictionary<string, object>>();
				foreach (KeyValuePair<string, string> property in properties) {
					records.Add(new Dictionary<string, object> { { "key", property.Key }, { "value", property.Value } });
				}
				FileUtil.Instance.Write(FileUtil.DatabaseType.UserProperties, records);
			}
		}

		private void FlushBalances()
		{
			lock (userAccountLock) {
				if (userAccountChanged) {
					FileUtil.Instance.Write(FileUtil.DatabaseType.UserBalances, ToRecords(balances));
				}
			}
		}

		private void FlushInventory()
		{
			lock (userAccountLock) {
				if (userAccountChanged) {
					FileUtil.Instance.Write(FileUtil.DatabaseType.UserInventory, ToRecords(inventory));
				}
				userAccountChanged = false;
			}
		}

		private static List<Dictionary<string, object>> ToRecords(Dictionary<string, long> counts)
		{
			List<Dictionary<string, object>> records = new List<Dictionary<string, object>>();
			foreach (KeyValuePair<string, long> count in counts) {
				records.Add(new Dictionary<string, object> { { "code", count.Key }, { "amount", count.Value } });
			}
			return records;
		}
	}
}
