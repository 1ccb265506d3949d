/*
 * Marks a field or property with the JSON key JsonHandler fills it from, looking in the operation
 * object before the message itself.
 */
using System;

namespace Wellezo.Casino.Platform.SmartFox
{
	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property,
		Inherited = true,
		AllowMultiple = false)]
	class JsonPathAttribute : System.Attribute 
	{
		
		private string path;
		
		public JsonPathAttribute(string path)
		{
			this.path = path;
		}
		
		public string Path
		{
			get { return this.path; }
		}
	}
}
