using Wellezo.Casino.Unity.UI.DynamicTable;

namespace Wellezo.Poker.Unity.Table.TableGift
{
    /// <summary>
    /// A gift's cell in the table's gift popup: its data (TableGiftsDataSource) says whether the gift is selected.
    /// </summary>
    public class GiftCell : DynamicTableCell
    {
        public const string SelectedKey = DynamicTableDataSource.SelectedCellKey;
    }
}
