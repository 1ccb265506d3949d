using Wellezo.Casino.Platform.SmartFox;

namespace Wellezo.Casino.Platform.SmartFox.Packets.Response
{
	// xt version
	internal interface IXmlXtResponse : ISmartFoxXmlResponsePacket
	{
		/// <summary>
		/// Associates this smart fox object to the requesting data object
		/// </summary>
		/// <param name="data">the rawdata to associate with the input type and action</param>
		/// <returns>false if the data object is not applicable to this response type</returns>
		bool SetDataObject(SmartFoxDataObject data);
	}
}
