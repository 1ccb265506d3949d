namespace Wellezo.Casino.Unity.UI.DynamicTable
{
	/// <summary>
	/// Use a constant value for the dimension (width or height).
	/// </summary>
	public partial class ConstantDimension : DimensionProvider
	{
		/// <summary>
		/// The value.
		/// </summary>
		public int value;

		public override int dimension { get { return value; } }
	}
}
