namespace Wellezo.Poker.Unity.FriendPresence
{
	/// <summary>
	/// On a friend banner: the sprite that shows the friend's picture, the label naming the picture's sprite, and the
	/// atlas the picture came in.
	/// </summary>
	public class FpProfileImageUpdateData : Wellezo.Casino.Unity.Behavior
	{
		public UISprite Sprite;
		public UILabel Label;
		public UIAtlas Texture;
	}
}
