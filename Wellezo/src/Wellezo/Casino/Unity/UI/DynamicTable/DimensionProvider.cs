namespace Wellezo.Casino.Unity.UI.DynamicTable
{
    /// <summary>
    /// Provides a width or height property to be used in calculating the width or
    /// height of a dynamic table or table cell.
    /// </summary>
    public abstract class DimensionProvider : Behavior
    {
        public abstract int dimension { get; }
    }
}
