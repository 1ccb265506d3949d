using UnityEngine;
using Wellezo.Casino.Unity.UI.DynamicTable;
using Wellezo.Casino.Utility;

namespace Test
{
    /**
     * Simple data source implementation for DynamicTable.
     */
    public sealed class TestDataSource : DynamicTableDataSource
    {
        private const float TABLE_BUFFER_RATIO = 0.5f;
        private const int DEFAULT_STARTING_INDEX = 0;
        private const int DEFAULT_CELL_COUNT = 20;
        private const float DEFAULT_CELL_NUDGE = 0f;

        /** Scroll view of the DynamicTable */
        public UIScrollView scrollView;

        /** Name of prefab for table cells. */
        public string prefabName;

        /** Cell buffer ratio */
        public float cellBufferRatio = TABLE_BUFFER_RATIO;

        /** Starting index. */
        public int startingIndex = DEFAULT_STARTING_INDEX;

        /** Amount of items to create */
        public int cellCount = DEFAULT_CELL_COUNT;

        /** Amount to shift SV by. */
        public float cellNudge = DEFAULT_CELL_NUDGE;

        /** Number of columns. */
        public int numberOfColumns = 1;

        /** Awake notification. */
        private bool isReady = false;

        /**
         * Update.
         */
        private void Update()
        {
            if (!isReady)
            {
                isReady = true;
                FireInitializedEvent();
            }
        }

        public override bool IsInitialized() { return isReady; }

        /** One row a cell: its index counted from the starting index. */
        public override CheckableDictionary GetTableCellDataAtIndex(int index)
        {
            CheckableDictionary row = new CheckableDictionary();
            row.Add("index", startingIndex + index);
            return row;
        }

        public override int GetCellCount() { return cellCount; }

        public override string GetCellPrefabName() { return prefabName; }

        public override UIScrollView GetScrollView() { return scrollView; }

        public override float GetCellBufferRatio() { return cellBufferRatio; }

        public override float GetFirstCellPositionNudge() { return cellNudge; }
    }
}
