using UnityEngine;
using Wellezo.Casino.Unity.UI.DynamicTable;

namespace Test
{
    /**
     * Simple data source implementation for DynamicTable.
     */
    public sealed class TestDataSource : DynamicTableDataSource
    {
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
        }
    }
}
