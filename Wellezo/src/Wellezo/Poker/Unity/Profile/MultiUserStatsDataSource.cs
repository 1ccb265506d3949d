using System.Collections.Generic;
using UnityEngine;

using Wellezo.Casino.UI;
using Wellezo.Casino.Unity.UI;
using Wellezo.Casino.Unity.UI.DynamicTable;
using Wellezo.Casino.Utility;

namespace Wellezo.Poker.Unity.Profile
{
    public class MultiUserStatsDataSource : DynamicTableDataSource
    {
        private const string DisplayNameKey =   "displayName";
        private const string DataTypeKey =      "dataType";
        private const string DataKey =          "data";
        private const string OrderKey =         "order";
        
        private const int OrderInvalid = -1;
        
        // The format to use for the stat display name
        private const string StatFormat =       "{0}{1}";
                
        // Datatypes - match server-defined datatypes with these strings
        // They will help determine how the DynamicTable renders the datatype
        private const string CurrencyKey =      "currency";
        private const string StringKey =        "string";
        private const string PercentageKey =    "percentage";
        
        // Name of the prefab used for each row
        [SerializeField]
        private string cellPrefabName = "CompareStatCell";
        
        // Reference to the scroll view of the dynamic table
        [SerializeField]
        private UIScrollView uiScrollView;
        
        /// Adjusts the scroll boundaries on the X axis.
        [SerializeField]
        private float cellBufferRatio = 0.75f;
        
        // Keys for each user
        [SerializeField]
        private string[] userStatKeys;
        
        // Value to nudge the top cell's bounds position with to account for the title row
        [SerializeField]
        private float topCellPositionNudge = 25;

        // List of stats to store and parse through for compare
        private List<CheckableDictionary> statList;

        private bool hasReceivedData = false;

        public MultiUserStatsDataSource()
        {
        }

        /// <summary>
        /// One row a stat: its display name and, for each user of userStatKeys, the stat's data and data type
        /// (under data0/dataType0, data1/dataType1, ...), in the stats' order.
        /// </summary>
        public void UpdateFromDictionary(CheckableDictionary dataDictionary)
        {
            Dictionary<string, Dictionary<string, object>> rows = new Dictionary<string, Dictionary<string, object>>();
            List<Dictionary<string, object>> ordered = new List<Dictionary<string, object>>();
            for (int user = 0; user < userStatKeys.Length; user++)
            {
                CheckableList stats = dataDictionary.GetValueOrDefault<CheckableList>(userStatKeys[user]);
                for (int i = 0; stats != null && i < stats.Count; i++)
                {
                    CheckableDictionary stat;
                    if (!CheckableDictionary.TryConvert(stats[i], out stat))
                    {
                        continue;
                    }
                    string displayName = stat.GetValueOrDefault<string>(DisplayNameKey, string.Empty);
                    Dictionary<string, object> row;
                    if (!rows.TryGetValue(displayName, out row))
                    {
                        row = new Dictionary<string, object>();
                        row[DisplayNameKey] = displayName;
                        row[OrderKey] = OrderInvalid;
                        rows[displayName] = row;
                        ordered.Add(row);
                    }
                    AppendStatToDictionary(ref row, stat, user);
                }
            }
            ordered.Sort((a, b) => ((int)a[OrderKey]).CompareTo((int)b[OrderKey]));
            statList = ordered.ConvertAll(row => new CheckableDictionary(row));
            hasReceivedData = true;
            NotifyShouldRefresh();
        }

        private void AppendStatToDictionary(ref Dictionary<string, object> initialData, 
                                            CheckableDictionary statDictionary, 
                                            int userNumber)
        {
            initialData[string.Format(StatFormat, DataKey, userNumber)] = statDictionary.GetValueOrDefault<object>(DataKey);
            initialData[string.Format(StatFormat, DataTypeKey, userNumber)] = statDictionary.GetValueOrDefault<string>(DataTypeKey, StringKey);
            int order = statDictionary.GetValueOrDefault<int>(OrderKey, OrderInvalid);
            if ((int)initialData[OrderKey] == OrderInvalid)
            {
                initialData[OrderKey] = order;
            }
        }

        public override CheckableDictionary GetTableCellDataAtIndex(int index)
        {
            return statList[index];
        }

        public override int GetCellCount()
        {
            return statList == null ? 0 : statList.Count;
        }

        public override string GetCellPrefabName()
        {
            return cellPrefabName;
        }

        public override UIScrollView GetScrollView()
        {
            return uiScrollView;
        }

        public override float GetCellBufferRatio()
        {
            return cellBufferRatio;
        }

        public override float GetFirstCellPositionNudge()
        {
            return topCellPositionNudge;
        }

        public override bool IsInitialized()
        {
            return hasReceivedData;
        }
    }
}
