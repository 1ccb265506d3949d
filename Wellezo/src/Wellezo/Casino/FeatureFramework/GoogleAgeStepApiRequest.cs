using System;
using System.Collections.Generic;
using Wellezo.Casino.Network;
using Wellezo.Casino.Utility;

namespace Wellezo.Casino.FeatureFramework
{
	/// <summary>
	/// A step of the age check that the server verifies as it does a purchase (the initial ask, a retry, the sorry
	/// and the fail screens): it sends its step and keeps the verification's result for the popup's tracking.
	/// </summary>
	public abstract class GoogleAgeStepApiRequest : AjaxFeature
	{
		public const string Action = "googleAgeStep";

		private readonly PaymentAdapter adapter = new PaymentAdapter();

		public PaymentAdapter GetPaymentAdapter()
		{
			return this.adapter;
		}

		protected override AjaxRequest GetRequest()
		{
			return new AjaxActionRequest(Action, new Dictionary<string, object> { { "step", this.name } });
		}

		protected override bool ValidateResponse(AjaxResponse response)
		{
			return response.responseData.ContainsKey(PurchaseResult.MetaStatusKey);
		}

		protected override void HandleSuccess(AjaxResponse response)
		{
			this.adapter.Result = new PurchaseResult(response.responseData);
			this.FinishInitialization(true);
		}

		protected override void HandleFailure(AjaxResponse response)
		{
			this.FinishInitialization(false);
		}
	}

	[CasinoFeature(FeatureName)]
	public class GoogleAgeInitialApiRequest : GoogleAgeStepApiRequest
	{
		public const string FeatureName = "GoogleAgeInitialApiRequest";
	}

	[CasinoFeature(FeatureName)]
	public class GoogleAgeRetryApiRequest : GoogleAgeStepApiRequest
	{
		public const string FeatureName = "GoogleAgeRetryApiRequest";
	}

	[CasinoFeature(FeatureName)]
	public class GoogleAgeSorryApiRequest : GoogleAgeStepApiRequest
	{
		public const string FeatureName = "GoogleAgeSorryApiRequest";
	}

	[CasinoFeature(FeatureName)]
	public class GoogleAgeFailApiRequest : GoogleAgeStepApiRequest
	{
		public const string FeatureName = "GoogleAgeFailApiRequest";
	}

	/// <summary> The payment-style verification behind a request: its result once answered. </summary>
	public class PaymentAdapter
	{
		public object Result { get; set; }
	}

	/// <summary> A verification's result: the status of the call and of the verification itself. </summary>
	public class PurchaseResult
	{
		public const string MetaStatusKey = "metaStatus";
		public const string VerificationStatusKey = "verificationStatus";

		public MetaResult MetaStatus { get; private set; }
		public MetaResult.MetaStatusCodes VerificationStatus { get; private set; }

		public PurchaseResult(CheckableDictionary data)
		{
			this.MetaStatus = new MetaResult(MetaResult.Parse(data.GetValueOrDefault<string>(MetaStatusKey, null)));
			this.VerificationStatus = MetaResult.Parse(data.GetValueOrDefault<string>(VerificationStatusKey, null));
		}
	}

	public class MetaResult
	{
		public enum MetaStatusCodes
		{
			OK,
			BAD_REQUEST,
			FORBIDDEN,
			NOT_POSSIBLE_TO_COMPLETE
		}

		public MetaStatusCodes MetaStatusCode { get; private set; }

		public MetaResult(MetaStatusCodes code)
		{
			this.MetaStatusCode = code;
		}

		/// <summary> A status by its name; none or an unknown one reads as OK. </summary>
		public static MetaStatusCodes Parse(string name)
		{
			MetaStatusCodes code;
			return Enum.TryParse(name ?? string.Empty, out code) ? code : MetaStatusCodes.OK;
		}
	}
}
