using System;
using System.Collections.Generic;
using System.Globalization;
using System.Security;
using System.Text;
using System.Xml;
using LitJson;

namespace Wellezo.Casino.Platform.SmartFox
{
	/// <summary>
	/// The keyed counterpart of SmartFoxDataList: named strings, numbers, booleans, data objects
	/// and lists carried by extension messages, as XML
	/// (&lt;dataObj&gt;&lt;var n='k' t='s|n|b'&gt;v&lt;/var&gt;&lt;obj t='a|o' o='k'&gt;…&lt;/obj&gt;&lt;/dataObj&gt;) or as JSON.
	/// Value holds the single value of a list entry that is not itself a data object.
	/// </summary>
	public class SmartFoxDataObject : ISmartFoxDataItem
	{
		public SmartFoxDataObject()
		{
			this.Children = new Dictionary<string, object>();
		}

		public Dictionary<string, object> Children { get; private set; }

		public object Value { get; set; }

		public ICollection<string> Keys
		{
			get { return this.Children.Keys; }
		}

		public void PutUtfString(string key, string value)
		{
			this.Children[key] = value;
		}

		public string GetUtfString(string key)
		{
			object value;
			return this.Children.TryGetValue(key, out value) && value != null ? Convert.ToString(value, CultureInfo.InvariantCulture) : null;
		}

		public int GetInt(string key)
		{
			object value;
			return this.Children.TryGetValue(key, out value) ? Convert.ToInt32(value, CultureInfo.InvariantCulture) : 0;
		}

		public long GetLong(string key)
		{
			object value;
			return this.Children.TryGetValue(key, out value) ? Convert.ToInt64(value, CultureInfo.InvariantCulture) : 0L;
		}

		public bool GetBool(string key)
		{
			object value;
			return this.Children.TryGetValue(key, out value) && ToBool(value);
		}

		public SmartFoxDataObject GetClass(string key)
		{
			object value;
			return this.Children.TryGetValue(key, out value) ? value as SmartFoxDataObject : null;
		}

		public string ToXmlString()
		{
			StringBuilder builder = new StringBuilder("<dataObj>");
			this.AppendChildrenAsXml(builder);
			return builder.Append("</dataObj>").ToString();
		}

		public string ToJsonString()
		{
			StringBuilder builder = new StringBuilder("{");
			this.AppendValuesAsJson(builder, false);
			return builder.Append("}").ToString();
		}

		public void AppendValuesAsXml(StringBuilder builder)
		{
			builder.Append("<obj t='o'>");
			this.AppendChildrenAsXml(builder);
			builder.Append("</obj>");
		}

		public void AppendValuesAsJson(StringBuilder builder, bool urlEncode)
		{
			bool first = true;
			foreach (KeyValuePair<string, object> child in this.Children)
			{
				if (!first)
				{
					builder.Append(",");
				}
				first = false;
				builder.Append(JsonMapper.ToJson(child.Key)).Append(":");
				AppendJsonValue(builder, child.Value, urlEncode);
			}
		}

		private void AppendChildrenAsXml(StringBuilder builder)
		{
			foreach (KeyValuePair<string, object> child in this.Children)
			{
				ISmartFoxDataItem item = child.Value as ISmartFoxDataItem;
				if (item != null)
				{
					builder.Append("<var n='").Append(SecurityElement.Escape(child.Key)).Append("'>");
					item.AppendValuesAsXml(builder);
					builder.Append("</var>");
				}
				else if (child.Value != null)
				{
					builder.Append("<var n='").Append(SecurityElement.Escape(child.Key)).Append("' t='").Append(XmlType(child.Value)).Append("'>");
					AppendXmlValue(builder, child.Value);
					builder.Append("</var>");
				}
			}
		}

		internal static string XmlType(object value)
		{
			if (value is bool)
			{
				return "b";
			}
			return value is string || value is Enum ? "s" : "n";
		}

		internal static void AppendXmlValue(StringBuilder builder, object value)
		{
			if (value is bool)
			{
				builder.Append((bool)value ? "1" : "0");
			}
			else
			{
				builder.Append(SecurityElement.Escape(Convert.ToString(value, CultureInfo.InvariantCulture)));
			}
		}

		internal static void AppendJsonValue(StringBuilder builder, object value, bool urlEncode)
		{
			if (value == null)
			{
				builder.Append("null");
			}
			else if (value is SmartFoxDataObject)
			{
				builder.Append("{");
				((SmartFoxDataObject)value).AppendValuesAsJson(builder, urlEncode);
				builder.Append("}");
			}
			else if (value is ISmartFoxDataItem)
			{
				((ISmartFoxDataItem)value).AppendValuesAsJson(builder, urlEncode);
			}
			else if (value is bool)
			{
				builder.Append((bool)value ? "true" : "false");
			}
			else if (value is string || value is Enum)
			{
				string text = value.ToString();
				builder.Append(JsonMapper.ToJson(urlEncode ? Uri.EscapeDataString(text) : text));
			}
			else
			{
				builder.Append(Convert.ToString(value, CultureInfo.InvariantCulture));
			}
		}

		internal static bool ToBool(object value)
		{
			string text = value as string;
			if (text != null)
			{
				return text == "1" || text.Equals("true", StringComparison.OrdinalIgnoreCase);
			}
			return Convert.ToBoolean(value, CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Reads a data object or list from its XML or JSON text.
		/// </summary>
		public static ISmartFoxDataItem Parse(string text)
		{
			text = text.Trim();
			if (text.StartsWith("<"))
			{
				XmlDocument document = new XmlDocument();
				document.LoadXml(text);
				return ReadXml(document.DocumentElement);
			}
			return ReadJson(JsonMapper.ToObject(text)) as ISmartFoxDataItem;
		}

		private static ISmartFoxDataItem ReadXml(XmlElement element)
		{
			if (element.GetAttribute("t") == "a")
			{
				SmartFoxDataList list = new SmartFoxDataList();
				foreach (XmlNode node in element.ChildNodes)
				{
					XmlElement child = node as XmlElement;
					if (child != null)
					{
						object value = ReadXmlEntry(child);
						list.Add(value as ISmartFoxDataItem ?? new SmartFoxDataListElement { fieldValue = value });
					}
				}
				return list;
			}
			SmartFoxDataObject data = new SmartFoxDataObject();
			foreach (XmlNode node in element.ChildNodes)
			{
				XmlElement child = node as XmlElement;
				if (child != null)
				{
					data.Children[child.Name == "obj" ? child.GetAttribute("o") : child.GetAttribute("n")] = ReadXmlEntry(child);
				}
			}
			return data;
		}

		private static object ReadXmlEntry(XmlElement element)
		{
			if (element.Name == "obj")
			{
				return ReadXml(element);
			}
			foreach (XmlNode node in element.ChildNodes)
			{
				if (node is XmlElement)
				{
					return ReadXml((XmlElement)node);
				}
			}
			string text = element.InnerText;
			switch (element.GetAttribute("t"))
			{
				case "n":
					long number;
					if (long.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out number))
					{
						return number;
					}
					return double.Parse(text, CultureInfo.InvariantCulture);
				case "b":
					return ToBool(text);
				default:
					return text;
			}
		}

		internal static object ReadJson(JsonData json)
		{
			if (json == null)
			{
				return null;
			}
			if (json.IsObject)
			{
				SmartFoxDataObject data = new SmartFoxDataObject();
				foreach (string key in json.Keys)
				{
					data.Children[key] = ReadJson(json[key]);
				}
				return data;
			}
			if (json.IsArray)
			{
				SmartFoxDataList list = new SmartFoxDataList();
				for (int i = 0; i < json.Count; i++)
				{
					object value = ReadJson(json[i]);
					list.Add(value as ISmartFoxDataItem ?? new SmartFoxDataListElement { fieldValue = value });
				}
				return list;
			}
			if (json.IsString)
			{
				return (string)json;
			}
			if (json.IsBoolean)
			{
				return (bool)json;
			}
			if (json.IsInt)
			{
				return (long)(int)json;
			}
			if (json.IsLong)
			{
				return (long)json;
			}
			return (double)json;
		}
	}
}
