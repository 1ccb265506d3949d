using System;
using System.Collections.Generic;
using UnityEngine;

namespace Economy
{
	public partial class UserAccountFileDao : UserAccountDataAccessObject
	{
		private const string LOG_TAG = "USER_ACCOUNT_FILE_DAO";
		
		private readonly object userAccountLock = new object();
		
		private Dictionary<string, long> balances = new Dictionary<string, long>();
		private Dictionary<string, long> inventory = new Dictionary<string, long>();
		
		private bool userAccountChanged;

		public UserAccountFileDao ()
		{
		}

		public void WipeAll()
		{
			ConfigurationDataFileDao.DeleteFile(FileUtil.DatabaseType.UserProperties);
			ConfigurationDataFileDao.DeleteFile(FileUtil.DatabaseType.UserBalances);
			ConfigurationDataFileDao.DeleteFile(FileUtil.DatabaseType.UserInventory);
		}

		public void ApplyAccountAdjustment(AccountAdjustmentRecord adjustment)
		{
		}

		public void ApplyTransaction(TransactionRecord transaction, bool isSet)
		{
		}

		public void SetCatalogTimestamp(DateTime dateTime)
		{
		}

		public void SetGoodsTimestamp(DateTime dateTime)
		{
		}
		
		public void SetLoginIdentification(string loginIdentification)
		{
		}

		public void SetLanguageInfo(string language)
		{
			userAccountChanged = true;
		}

		private void SetValueForProperty(string key, string val)
		{
			userAccountChanged = true;
		}

		public void FlushUserAccount()
		{
			FlushUserAccountProperties();
			FlushBalances();
			FlushInventory();
		}

		private void AdjustCurrency(AccountAdjustmentRecord adjustment)
		{
			userAccountChanged = true;
		}

		private void AdjustGood(AccountAdjustmentRecord adjustment)
		{
			userAccountChanged = true;
		}
	}
}
