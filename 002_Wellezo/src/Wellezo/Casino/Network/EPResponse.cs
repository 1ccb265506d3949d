using Wellezo.Casino.Utility;

namespace Wellezo.Casino.Network
{
    using LitJson;
    public class EPResponse
    {
		#region Data Access

		private int error_ = 0;
		CheckableDictionary responseData_ = null;

		public EPResponse()
		{
		}

		public EPResponse(CheckableDictionary data)
		{
			payload = data;
		}

		public int errorCode {
			get{ return error_;}
			private set{ error_ = value;}
		}

		public CheckableDictionary payload {
			get{ return responseData_;}
			private set{ responseData_ = value;}
		}

		#endregion 
	}
}
