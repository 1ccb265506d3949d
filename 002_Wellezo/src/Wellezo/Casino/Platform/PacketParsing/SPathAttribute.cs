using System;

namespace Wellezo.Casino.Platform.PacketParsing
{
	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property,
		Inherited = true,
		AllowMultiple = false)]
	class SPathAttribute : System.Attribute 
	{
		public int index { get; private set; }
		
		public SPathAttribute(int index)
		{
		}
	}
}
