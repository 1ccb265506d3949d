/*
 * Layout axis of a dynamic table; by implicit numbering Vertical is 0 and Horizontal is 1.
 */
namespace Wellezo.Casino.Unity.UI.DynamicTable
{
    public enum DynamicTableOrientation
    {
        Vertical,
        Horizontal
    }
}
