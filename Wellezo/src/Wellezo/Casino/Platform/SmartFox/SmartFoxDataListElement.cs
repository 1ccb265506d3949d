/*
 * Wraps one value of a data list and writes it as XML or JSON through SmartFoxDataObject's static
 * value writers.
 */
using System.Text;

namespace Wellezo.Casino.Platform.SmartFox
{
	public class SmartFoxDataListElement : ISmartFoxDataItem
	{
		private object _fieldValue;
		
		public object fieldValue
		{
			get
			{
				return this._fieldValue;
			}
			set
			{
				this._fieldValue = value;
			}
		}
		
		public string ToXmlString()
		{
			StringBuilder builder = new StringBuilder();
			this.AppendValuesAsXml(builder);
			// A null value gives an empty string, because AppendValuesAsXml writes nothing for it.
			return builder.ToString();
		}

		public string ToJsonString()
		{
			StringBuilder builder = new StringBuilder();
			// Writes the bare value, without the "value" name and never URL-encoded; a null value
			// is passed to the writer as it is.
			SmartFoxDataObject.AppendJsonValue(builder, this._fieldValue, false);
			return builder.ToString();
		}

		public void AppendValuesAsXml(StringBuilder builder)
		{
			if (this._fieldValue != null)
			{
				SmartFoxDataObject.AppendXmlValue(builder, this._fieldValue);
			}
		}
		
		public void AppendValuesAsJson(StringBuilder builder, bool urlEncode)
		{
			// Written inside the list's per-entry braces, so the value goes under a name.
			builder.Append("\"value\":");
			SmartFoxDataObject.AppendJsonValue(builder, this._fieldValue, urlEncode);
		}
	}
}
