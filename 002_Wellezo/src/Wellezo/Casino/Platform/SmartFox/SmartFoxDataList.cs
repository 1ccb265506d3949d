using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Wellezo.Casino.Platform.SmartFox
{
	public partial class SmartFoxDataList : ICollection < ISmartFoxDataItem >, ISmartFoxDataItem
	{
		IList<ISmartFoxDataItem> dataObjects;

		public ISmartFoxDataItem this[int index]
		{
			set
			{ 
				dataObjects[index] = value;
			} 
		}

		public void AppendValuesAsXml(StringBuilder builder)
		{
			builder.Append("<obj t=\"a\">");

			for(int i = 0; i < dataObjects.Count; i++)
			{
				// index
				builder.Append("<var n=\"" + i + "\"").Append(">");
				dataObjects[i].AppendValuesAsXml(builder);
				builder.Append("</var>");
			}

			builder.Append("</obj>");
		}

		public void AppendValuesAsJson(StringBuilder builder, bool urlEncode)
		{
			builder.Append("[");

			for(int i = 0; i < dataObjects.Count; i++)
			{
				// index
				builder.Append("{");
				builder.Append("\"_cls\":").Append("\"").Append(i).Append("\", "); // class not used in AS3 .. could be made optional
				dataObjects[i].AppendValuesAsJson(builder,urlEncode);
				builder.Append("}");
			}

			builder.Append("]");
		}
		
		public void Add(ISmartFoxDataItem item)
		{
			dataObjects.Add(item);
		}
	
		public void Clear()
		{
			dataObjects.Clear();
		}
	
		public void CopyTo(ISmartFoxDataItem[] array, int arrayIndex)
		{
			dataObjects.CopyTo(array,arrayIndex);
		}
	}
}
