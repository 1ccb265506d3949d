using System;

namespace Wellezo.Casino.Platform.PacketParsing
{
	/// <summary>
	/// The index of a field in a '%'-separated string message.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property,
		Inherited = true,
		AllowMultiple = false)]
	class SPath : System.Attribute 
	{
		public int Path { get; private set; }
		
		public SPath(int index)
		{
			this.Path = index;
		}
	}
}
