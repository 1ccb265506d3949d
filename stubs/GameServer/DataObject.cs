// Stand-in for the game server: reads the client's data objects,
// <dataObj><var n='k' t='s|n|b'>v</var><var n='k'><obj t='a|o'>…</obj></var><obj t='a|o' o='k'>…</obj></dataObj>,
// and JSON text, into dictionaries, lists and plain values.
using System.Collections.Generic;
using System.Globalization;
using System.Text.Json;
using System.Xml;

namespace GameServerStandIn
{
	public static class DataObject
	{
		public const string CommandKey = "commandName";

		public static Dictionary<string, object> Read(string xml)
		{
			XmlDocument document = new XmlDocument();
			document.LoadXml(xml);
			return (Dictionary<string, object>)ReadObject(document.DocumentElement);
		}

		private static object ReadObject(XmlElement element)
		{
			if (element.GetAttribute("t") == "a")
			{
				List<object> list = new List<object>();
				foreach (XmlNode node in element.ChildNodes)
				{
					if (node is XmlElement)
					{
						list.Add(ReadEntry((XmlElement)node));
					}
				}
				return list;
			}
			Dictionary<string, object> data = new Dictionary<string, object>();
			foreach (XmlNode node in element.ChildNodes)
			{
				XmlElement child = node as XmlElement;
				if (child != null)
				{
					data[child.Name == "obj" ? child.GetAttribute("o") : child.GetAttribute("n")] = ReadEntry(child);
				}
			}
			return data;
		}

		private static object ReadEntry(XmlElement element)
		{
			if (element.Name == "obj")
			{
				return ReadObject(element);
			}
			foreach (XmlNode node in element.ChildNodes)
			{
				if (node is XmlElement)
				{
					return ReadObject((XmlElement)node);
				}
			}
			switch (element.GetAttribute("t"))
			{
				case "n":
					return double.Parse(element.InnerText, CultureInfo.InvariantCulture);
				case "b":
					return element.InnerText == "1" || element.InnerText == "true";
				default:
					return element.InnerText;
			}
		}
	}

	public static class Json
	{
		public static Dictionary<string, object> Read(string text)
		{
			using (JsonDocument document = JsonDocument.Parse(text))
			{
				return (Dictionary<string, object>)Convert(document.RootElement);
			}
		}

		private static object Convert(JsonElement element)
		{
			switch (element.ValueKind)
			{
				case JsonValueKind.Object:
					Dictionary<string, object> data = new Dictionary<string, object>();
					foreach (JsonProperty property in element.EnumerateObject())
					{
						data[property.Name] = Convert(property.Value);
					}
					return data;
				case JsonValueKind.Array:
					List<object> list = new List<object>();
					foreach (JsonElement item in element.EnumerateArray())
					{
						list.Add(Convert(item));
					}
					return list;
				case JsonValueKind.String:
					return element.GetString();
				case JsonValueKind.Number:
					return element.GetDouble();
				case JsonValueKind.True:
					return true;
				case JsonValueKind.False:
					return false;
				default:
					return null;
			}
		}
	}
}
