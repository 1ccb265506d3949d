/*
 * The slots room's way to the app's loaders, under the names its views use: PrefabManager is the
 * app's prefab loader, Pool the app's prefab pools, and Loading brings a machine's level up and takes it down again. A machine's
 * level is the scene of the slot machine screen, so loading it asks the screen manager for that
 * screen, and unloading it goes back to the screen it came from (the machine selector).
 */
using Wellezo.Casino.Unity;
using Wellezo.Casino.Unity.UI;
using Wellezo.Poker.Slots.Common.UI.Screens;

namespace Wellezo.Poker.Slots.Common
{
	public static class World
	{
		public static readonly LevelLoading Loading = new LevelLoading();

		public static UnityPrefabLoader PrefabManager
		{
			get { return Service.Get<UnityPrefabLoader>(); }
		}

		public static Wellezo.Casino.Unity.ObjectPool.PrefabPoolManager Pool
		{
			get { return Wellezo.Casino.Unity.ObjectPool.PrefabPoolManager.Instance; }
		}
	}

	public class LevelLoading
	{
		public void LoadLevel(string levelName)
		{
			ScreenManager.Instance.RequestScreenAsync(SlotMachineScreen.Name, levelName);
		}

		public void UnloadLevel(string levelName)
		{
			ScreenManager.Instance.RequestPreviousScreen();
		}
	}
}
