/*
 * Marks a field or property with the XPath expression XMLHandler evaluates against the whole
 * message to fill it.
 */
using System;

namespace Wellezo.Casino.Platform.SmartFox
{
	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property,
		Inherited = true,
		AllowMultiple = false)]
	class XPathAttribute : System.Attribute 
	{
		private string xpath;
		
		public XPathAttribute(string xpath)
		{
			this.xpath = xpath;
		}
		
		public string Path
		{
			get { return this.xpath; }
		}
	}
}
