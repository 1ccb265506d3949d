/*
 * Holds an ordered list of SmartFox data items and is itself a data item, so lists can nest inside
 * lists. Collection members forward to an inner List. It serializes as XML, an obj element of type
 * "a" with one var per item named by its index, or as a JSON array of objects tagged with their
 * index under "_cls". Its public enumerator presents each entry as a SmartFoxDataObject rather
 * than as the raw item.
 */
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

		public SmartFoxDataList()
		{
			this.dataObjects = new List<ISmartFoxDataItem>();
		}

		public ISmartFoxDataItem this[int index]
		{
			get
			{
				return dataObjects[index];
			}
			set
			{ 
				dataObjects[index] = value;
			} 
		}

		public int Count
		{
			get { return dataObjects.Count; }
		}

		public bool IsReadOnly
		{
			get { return false; }
		}

		public string ToXmlString()
		{
			StringBuilder builder = new StringBuilder();
			this.AppendValuesAsXml(builder);
			return builder.ToString();
		}

		public string ToJsonString()
		{
			StringBuilder builder = new StringBuilder();
			this.AppendValuesAsJson(builder, false);
			return builder.ToString();
		}

		public void AppendValuesAsXml(StringBuilder builder)
		{
			builder.Append("<obj t=\"a\">");

			for(int i = 0; i < dataObjects.Count; i++)
			{
				// index
				builder.Append("<var n=\"" + i + "\"").Append(">");
				// Each item writes its own markup inside the var; a null entry throws here.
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
				if (i > 0) builder.Append(",");
				builder.Append("{");
				// For example, two items give [{"_cls":"0", ...},{"_cls":"1", ...}], with each
				// item's own fields written after the comma and space.
				builder.Append("\"_cls\":").Append("\"").Append(i).Append("\", "); // class not used in AS3 .. could be made optional
				// urlEncode is only passed down to the items; the brackets and keys written here
				// are never encoded.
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

		public bool Contains(ISmartFoxDataItem item)
		{
			return dataObjects.Contains(item);
		}

		public bool Remove(ISmartFoxDataItem item)
		{
			return dataObjects.Remove(item);
		}

		/// <summary>
		/// foreach over a SmartFoxDataList binds to this method and yields SmartFoxDataObject;
		/// enumerating through the interfaces yields the raw items instead.
		/// </summary>
		public Enumerator GetEnumerator()
		{
			return new Enumerator(dataObjects);
		}

		IEnumerator<ISmartFoxDataItem> IEnumerable<ISmartFoxDataItem>.GetEnumerator()
		{
			return dataObjects.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return dataObjects.GetEnumerator();
		}

		/// <summary>
		/// Walks the list as data objects; an entry holding a single value comes as a data object
		/// whose Value is that value.
		/// </summary>
		public class Enumerator : IEnumerator<SmartFoxDataObject>
		{
			private readonly IList<ISmartFoxDataItem> items;
			/// <summary>
			/// Starts before the first item, so MoveNext must be called before Current.
			/// </summary>
			private int index = -1;

			public Enumerator(IList<ISmartFoxDataItem> items)
			{
				this.items = items;
			}

			public SmartFoxDataObject Current
			{
				get
				{
					// A SmartFoxDataListElement is unwrapped to its fieldValue, and any other
					// non-object item is wrapped as it is. A new wrapper is built on every read,
					// so setting its Value does not change the list.
					ISmartFoxDataItem item = items[index];
					SmartFoxDataObject data = item as SmartFoxDataObject;
					if (data != null)
					{
						return data;
					}
					SmartFoxDataListElement element = item as SmartFoxDataListElement;
					return new SmartFoxDataObject { Value = element != null ? element.fieldValue : item };
				}
			}

			object IEnumerator.Current
			{
				get { return this.Current; }
			}

			public bool MoveNext()
			{
				return ++index < items.Count;
			}

			public void Reset()
			{
				index = -1;
			}

			public void Dispose()
			{
			}
		}
	}
}
