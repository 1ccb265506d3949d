using System.Text;

namespace Wellezo.Casino.Platform.SmartFox
{
	public class SmartFoxDataListElement : ISmartFoxDataItem
	{
		private object _fieldValue;
		
		public object fieldValue
		{
			set
			{
				this._fieldValue = value;
			}
		}
		
		public void AppendValuesAsXml(StringBuilder builder)
		{
		}
		
		public void AppendValuesAsJson(StringBuilder builder, bool urlEncode)
		{
		}
	}
}
