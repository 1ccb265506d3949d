/*
 * Wraps an EP reply dictionary as the payload and pulls out its error code. errorCode is set only
 * when "error" converts to an int below EPErrorCode.Undefined; otherwise, and for null data, it
 * stays 0, which EPRequest treats as success.
 */
using Wellezo.Casino.Utility;

namespace Wellezo.Casino.Network
{
    using LitJson;
    public class EPResponse
    {
		#region Data Access

		public const string ErrorKey = "error";

		private int error_ = 0;
		CheckableDictionary responseData_ = null;

		public EPResponse()
		{
		}

		public EPResponse(CheckableDictionary data)
		{
			payload = data;

			// A negative "error" is an EPErrorCode; a positive one means success.
			object error;
			// Convert.ToInt32 throws for text that is not a number; inside EPRequest that becomes
			// a GenericFailure.
			if (data != null && data.TryGetValue(ErrorKey, out error) && System.Convert.ToInt32(error) < (int)EPErrorCode.Undefined)
			{
				errorCode = System.Convert.ToInt32(error);
			}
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
