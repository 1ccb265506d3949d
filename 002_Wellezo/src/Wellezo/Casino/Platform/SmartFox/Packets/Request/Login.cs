using System.Collections.Generic;
using System.Text;

namespace Wellezo.Casino.Platform.SmartFox.Packets.Request
{
	public class Login : SystemRequestBase
	{
		public int? autoJoin;
		public Dictionary<string, object> phpToSfxVars;
		public string hideGifts;
		public int capabilities;
		public int? unreachableProtect;
		public string zid;
		public int? socialNetworkId;
		public string network;
		public int? clientId;
		public int? protocolVersion;
		public string clientType;
		public string password;
		public string locale;
		public string ipid;
		public string zone;

		private SmartFoxDataObject data;

		public Login()
		{
		}

		private void Init()
		{
		}

		public void RefreshData()
		{
		}

		protected virtual void PopulateDataObject(SmartFoxDataObject dataObject)
		{
		}

		public override void AppendAsXml(StringBuilder builder)
		{
		}

		private void AddNetwork(SmartFoxDataObject smartFoxData)
		{
		}

		private void AddClientType(SmartFoxDataObject smartFoxData)
		{
		}

		private void AddHideGifts(SmartFoxDataObject smartFoxData)
		{
		}

		private void AddAutoRoom(SmartFoxDataObject smartFoxData)
		{
		}

		private void AddPhpToSfxVars(SmartFoxDataObject smartFoxData)
		{
		}

		private void AddUser(SmartFoxDataObject smartFoxData)
		{
		}

		private void AddSocialNetworkId(SmartFoxDataObject smartFoxData)
		{
		}

		private void AddUnreachableProtect(SmartFoxDataObject smartFoxData)
		{
		}

		private void AddCapabilities(SmartFoxDataObject smartFoxData)
		{
		}

		private void AddProtocolVersion(SmartFoxDataObject smartFoxData)
		{
		}

		private void AddClientId(SmartFoxDataObject smartFoxData)
		{
		}

		private void AddAutoJoin(SmartFoxDataObject smartFoxData)
		{
		}

		private void AddLocale(SmartFoxDataObject smartFoxData)
		{
		}

		private void AddIpid(SmartFoxDataObject smartFoxData)
		{
		}
	}
}
