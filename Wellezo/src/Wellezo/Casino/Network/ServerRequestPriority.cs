namespace Wellezo.Casino.Network
{
	/// <summary>
	/// Used to specify server request priority.
	/// </summary>
	/// <remarks>Use higher value for higher priority requests. For values above medium, choose criterion from list below.
	/// <list type="table">
	/// <item>
	/// <term>High</term>
	/// <description>Any request that needs to take precedence over default requests.</description>
	/// </item>
	/// <item>
	/// <term>Medium</term>
	/// <description>Default request value.</description>
	/// </item>
	/// <item>
	/// <term>Low</term>
	/// <description>Any request that has a low priority in comparison to default value.</description>
	/// </item>
	/// </list>
	/// </remarks>
	public class ServerRequestPriority
	{
		public const int High = 3000;
		public const int Medium = 1500;
		public const int Low = 100;
	}
}
