/*
 * Keeps the user's currency balances and goods inventory as counts keyed by code, along with
 * string properties, and applies account adjustments to them under one lock. A transaction is
 * applied by passing each of its adjustment records in order. Currency records change balances,
 * and any other type changes inventory. Each change sets userAccountChanged, and FlushUserAccount
 * flushes properties, balances, then inventory.
 */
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
			// Every type other than Currency falls through to the inventory.
			if (adjustment.Type == AccountAdjustmentRecordType.Currency) {
				AdjustCurrency(adjustment);
			} else {
				AdjustGood(adjustment);
			}
		}

		public void ApplyTransaction(TransactionRecord transaction, bool isSet)
		{
			foreach (AccountAdjustmentRecord adjustment in transaction.AdjustmentRecords) {
				ApplyAccountAdjustment(adjustment);
			}
		}

		public void SetCatalogTimestamp(DateTime dateTime)
		{
			// The round-trip format "o" keeps the date, time and offset, so the text parses back
			// to the same value.
			SetValueForProperty("catalogTimestamp", dateTime.ToString("o"));
		}

		public void SetGoodsTimestamp(DateTime dateTime)
		{
			SetValueForProperty("goodsTimestamp", dateTime.ToString("o"));
		}
		
		public void SetLoginIdentification(string loginIdentification)
		{
			SetValueForProperty("loginIdentification", loginIdentification);
		}

		public void SetLanguageInfo(string language)
		{
			SetValueForProperty("language", language);
			userAccountChanged = true;
		}

		private void SetValueForProperty(string key, string val)
		{
			lock (userAccountLock) {
				properties[key] = val;
			}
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
			lock (userAccountLock) {
				long balance;
				// TryGetValue leaves balance at 0 for an unknown code, so the first adjustment
				// creates the entry. With the code absent and Amount -5, the balance becomes -5.
				// With a balance of 100 and Amount 25, it becomes 125. Negative results are stored
				// as they are.
				balances.TryGetValue(adjustment.Code, out balance);
				balances[adjustment.Code] = balance + adjustment.Amount;
			}
			userAccountChanged = true;
		}

		private void AdjustGood(AccountAdjustmentRecord adjustment)
		{
			lock (userAccountLock) {
				long count;
				// As with balances, a missing code starts from 0. A count of 3 with Amount -1
				// becomes 2.
				inventory.TryGetValue(adjustment.Code, out count);
				inventory[adjustment.Code] = count + adjustment.Amount;
			}
			userAccountChanged = true;
		}
	}
}
