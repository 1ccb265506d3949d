using System.Reflection;

namespace Wellezo.Casino.Platform.PacketParsing
{
	/// <summary>
	/// Turns one text field of an incoming message into the type of the member it fills.
	/// </summary>
	internal interface ISmartFoxParser
	{
		object Parse(string text);

		void ParseAndFillInDestinationObject(int index, string[] data, MemberInfo member, object destination);
	}
}
