using System.Collections.Generic;
using System.Xml;
using Wellezo.Casino.Platform.SmartFox;
using Wellezo.Casino.Platform.SmartFox.Packets.Response;

namespace Wellezo.Casino.Platform.Parsing.Xml
{
	/// <summary>
	/// Reads the room's user list of a joinOK message:
	/// &lt;u i='id' m='moderator' s='negative index' p='index'&gt;&lt;n&gt;zid&lt;/n&gt;&lt;vars&gt;&lt;var n='fullname'&gt;…&lt;/var&gt;&lt;/vars&gt;&lt;/u&gt;
	/// </summary>
	internal static class XmlParsingExtensions
	{
		public static bool TryParseXml(this JoinOk packet, XmlNodeList userNodes, List<JoinOk.RoomUser> users)
		{
			if (userNodes == null || users == null)
			{
				return false;
			}
			foreach (XmlNode node in userNodes)
			{
				XmlElement user = node as XmlElement;
				if (user == null || user.ChildNodes.Count < 2)
				{
					return false;
				}
				JoinOk.RoomUser roomUser = new JoinOk.RoomUser();
				roomUser.userId = user.GetAttribute("i");
				roomUser.isModerator = SmartFoxDataObject.ToBool(user.GetAttribute("m"));
				roomUser.playerIndexIsNegative = SmartFoxDataObject.ToBool(user.GetAttribute("s"));
				int.TryParse(user.GetAttribute("p"), out roomUser.playerIndex);
				roomUser.zid = user.ChildNodes[0].InnerText;
				XmlNode variables = user.ChildNodes[1];
				roomUser.fullName = variables.ChildNodes.Count > 0 ? variables.ChildNodes[0].InnerText : null;
				users.Add(roomUser);
			}
			return true;
		}
	}
}
