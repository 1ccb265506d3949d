/*
 * Builds the 'login' system request: zone, zid and password go in a login element, and the profile
 * values follow as a data object appended after it. Each Add method writes its key only when the
 * field is set, except capabilities, which is always written. The data object is rebuilt on every
 * AppendAsXml, so field changes made after construction are sent.
 */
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

		/// <summary>
		/// Replaced by a new object on each RefreshData, so keys whose fields were cleared since
		/// the last send do not linger.
		/// </summary>
		private SmartFoxDataObject data;

		public Login()
		{
			this.Init();
		}

		public override string actionKey
		{
			get { return "login"; }
		}

		private void Init()
		{
			this.data = new SmartFoxDataObject();
		}

		public void RefreshData()
		{
			this.Init();
			this.PopulateDataObject(this.data);
		}

		/// <summary>
		/// Virtual so a subclass can add its own keys after these, as the casino login adds its
		/// command.
		/// </summary>
		protected virtual void PopulateDataObject(SmartFoxDataObject dataObject)
		{
			this.AddUser(dataObject);
			this.AddNetwork(dataObject);
			this.AddClientType(dataObject);
			this.AddHideGifts(dataObject);
			this.AddPhpToSfxVars(dataObject);
			this.AddSocialNetworkId(dataObject);
			this.AddUnreachableProtect(dataObject);
			this.AddCapabilities(dataObject);
			this.AddProtocolVersion(dataObject);
			this.AddClientId(dataObject);
			this.AddAutoJoin(dataObject);
			this.AddLocale(dataObject);
			this.AddIpid(dataObject);
		}

		public override void AppendAsXml(StringBuilder builder)
		{
			this.RefreshData();
			// Zone "lobby", zid "123" and password "pw" give <login
			// z='lobby'><nick><![CDATA[123]]></nick><pword><![CDATA[pw]]></pword></login>; the
			// CDATA lets nick and password hold '<' without escaping.
			builder.Append("<login z='").Append(this.zone).Append("'><nick><![CDATA[").Append(this.zid).Append("]]></nick><pword><![CDATA[").Append(this.password).Append("]]></pword></login>");
			builder.Append(this.data.ToXmlString());
		}

		private void AddNetwork(SmartFoxDataObject smartFoxData)
		{
			if (this.network != null)
			{
				smartFoxData.PutUtfString("network", this.network);
			}
		}

		private void AddClientType(SmartFoxDataObject smartFoxData)
		{
			if (this.clientType != null)
			{
				smartFoxData.PutUtfString("clientType", this.clientType);
			}
		}

		private void AddHideGifts(SmartFoxDataObject smartFoxData)
		{
			if (this.hideGifts != null)
			{
				smartFoxData.PutUtfString("hideGifts", this.hideGifts);
			}
		}

		private void AddAutoRoom(SmartFoxDataObject smartFoxData)
		{
		}

		private void AddPhpToSfxVars(SmartFoxDataObject smartFoxData)
		{
			if (this.phpToSfxVars != null)
			{
				SmartFoxDataObject vars = new SmartFoxDataObject();
				foreach (KeyValuePair<string, object> entry in this.phpToSfxVars)
				{
					// Entries are copied as they are into a nested data object under
					// "phpToSfxVars".
					vars.Children[entry.Key] = entry.Value;
				}
				smartFoxData.Children["phpToSfxVars"] = vars;
			}
		}

		private void AddUser(SmartFoxDataObject smartFoxData)
		{
			if (this.zid != null)
			{
				smartFoxData.PutUtfString("zid", this.zid);
			}
		}

		private void AddSocialNetworkId(SmartFoxDataObject smartFoxData)
		{
			if (this.socialNetworkId != null)
			{
				// Sent under the shorter key "snid".
				smartFoxData.Children["snid"] = this.socialNetworkId;
			}
		}

		private void AddUnreachableProtect(SmartFoxDataObject smartFoxData)
		{
			if (this.unreachableProtect != null)
			{
				smartFoxData.Children["unreachableProtect"] = this.unreachableProtect;
			}
		}

		private void AddCapabilities(SmartFoxDataObject smartFoxData)
		{
			// Not nullable, so a capabilities value of 0 is still sent.
			smartFoxData.Children["capabilities"] = this.capabilities;
		}

		private void AddProtocolVersion(SmartFoxDataObject smartFoxData)
		{
			if (this.protocolVersion != null)
			{
				smartFoxData.Children["protocolVersion"] = this.protocolVersion;
			}
		}

		private void AddClientId(SmartFoxDataObject smartFoxData)
		{
			if (this.clientId != null)
			{
				smartFoxData.Children["clientId"] = this.clientId;
			}
		}

		private void AddAutoJoin(SmartFoxDataObject smartFoxData)
		{
			if (this.autoJoin != null)
			{
				smartFoxData.Children["autoJoin"] = this.autoJoin;
			}
		}

		private void AddLocale(SmartFoxDataObject smartFoxData)
		{
			if (this.locale != null)
			{
				smartFoxData.PutUtfString("locale", this.locale);
			}
		}

		private void AddIpid(SmartFoxDataObject smartFoxData)
		{
			if (this.ipid != null)
			{
				smartFoxData.PutUtfString("ipid", this.ipid);
			}
		}
	}
}
