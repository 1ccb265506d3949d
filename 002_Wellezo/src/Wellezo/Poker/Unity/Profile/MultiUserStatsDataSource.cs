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

        public void UpdateFromDictionary(CheckableDictionary dataDictionary)
        {
        }

        private void AppendStatToDictionary(ref Dictionary<string, object> initialData, 
                                            CheckableDictionary statDictionary, 
                                            int userNumber)
        {
        }
    }
}
