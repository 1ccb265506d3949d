/*
 * The identifiers a player's data is held under, each as its own type rather than a plain string
 * or number: the social network id (snid), the user id on it (uid) and the zLiveId.
 */
namespace Wellezo.Casino.Auth
{
	public class Snid
	{
		public readonly string value;

		public Snid(string value)
		{
			this.value = value;
		}

		public bool isNil
		{
			get
			{
				return this.value == null;
			}
		}

		public string stringValue
		{
			get
			{
				return this.value;
			}
		}
	}

	public class Uid
	{
		public readonly uint value;

		public Uid(uint value)
		{
			this.value = value;
		}

		public string stringValue
		{
			get
			{
				return this.value.ToString();
			}
		}

		public override string ToString()
		{
			return this.value.ToString();
		}
	}

	public class ZLiveId
	{
		public readonly string value;

		public ZLiveId(string value)
		{
			this.value = value;
		}

		public string stringValue
		{
			get
			{
				return this.value;
			}
		}
	}
}
