using Wellezo.Casino.Config;
using Wellezo.Casino.Unity;
using Xunit;

namespace Wellezo.Tests
{
	[Collection("StandInPlayer")]
	public class StorageTests
	{
		[Fact]
		public void PlayerPrefsStorageKeepsWhatWasSetAcrossPlayerPrefs()
		{
			ILocalStorage storage = LocalStorage.instance;
			Assert.IsType<PlayerPrefsStorage>(storage);

			storage.SetString("StorageTests.name", "river");
			storage.SetInt("StorageTests.seat", 4);
			storage.SetBool("StorageTests.muted", true);
			storage.SetFloat("StorageTests.volume", 0.5f);
			storage.SetUint("StorageTests.level", 4000000000u);
			storage.SetLong("StorageTests.chips", 9000000000L);
			storage.SetDouble("StorageTests.lastBanner", 1450000000.125);
			storage.Save();

			Assert.Equal("river", UnityEngine.PlayerPrefs.GetString("StorageTests.name"));
			ILocalStorage other = new PlayerPrefsStorage();
			Assert.Equal("river", other.GetString("StorageTests.name"));
			Assert.Equal(4, other.GetInt("StorageTests.seat"));
			Assert.True(other.GetBool("StorageTests.muted"));
			Assert.Equal(0.5f, other.GetFloat("StorageTests.volume"));
			Assert.Equal(4000000000u, other.GetUint("StorageTests.level"));
			Assert.Equal(9000000000L, other.GetLong("StorageTests.chips"));
			Assert.Equal(1450000000.125, other.GetDouble("StorageTests.lastBanner"));
		}

		[Fact]
		public void AbsentKeysGiveTheCallersDefaultAndUserKeysStayApart()
		{
			ILocalStorage storage = new PlayerPrefsStorage();

			Assert.False(storage.HasKey("StorageTests.absent"));
			Assert.True(storage.GetBool("StorageTests.absent", true));
			Assert.Equal(7, storage.GetInt("StorageTests.absent", 7));
			Assert.Equal(7u, storage.GetUint("StorageTests.absent", 7u));
			Assert.Equal(-7L, storage.GetLong("StorageTests.absent", -7L));
			Assert.Equal(0.25, storage.GetDouble("StorageTests.absent", 0.25));
			Assert.Null(storage.GetString("StorageTests.absent", null));

			storage.SetInt("StorageTests.shared", 1);
			storage.SetIntForUser("StorageTests.shared", 2);
			Assert.Equal(1, storage.GetInt("StorageTests.shared"));
			Assert.Equal(2, storage.GetIntForUser("StorageTests.shared"));
			Assert.True(storage.HasKeyForUser("StorageTests.shared"));

			storage.DeleteKey("StorageTests.shared");
			Assert.False(storage.HasKey("StorageTests.shared"));
			Assert.True(storage.HasKeyForUser("StorageTests.shared"));
			storage.DeleteKeyForUser("StorageTests.shared");
			Assert.False(storage.HasKeyForUser("StorageTests.shared"));
		}
	}
}
