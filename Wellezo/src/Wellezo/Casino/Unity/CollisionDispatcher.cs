namespace Wellezo.Casino.Unity
{
	/// <summary>
	/// Hands touches on a view without a panel to its colliders; BasePosition is the depth the view
	/// sets for them.
	/// </summary>
	public class CollisionDispatcher : Behavior
	{
		public float BasePosition;
	}
}
