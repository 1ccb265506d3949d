// Stand-in for the DAPI SDK's event manager (not the maker's code): the MonoBehaviour that runs the SDK's requests,
// and the sign-in the game asks for with a social network id: a DAPI "signIn" call in the player's web session.
// The answer is kept: signedInZid (null when refused) and signInError.
using System;
using UnityEngine;

namespace Wellezo.Dravalin
{
	public class WellezoEventManager : MonoBehaviour
	{
		internal static MonoBehaviour Runner;

		public string signedInZid { get; private set; }

		public string signInError { get; private set; }

		private void Awake()
		{
			Runner = this;
		}

		public void doSignIn(Enum snid)
		{
			DapiClientV2 dapi = DapiClientV2.GetDefaultClient();
			DapiRequest request = dapi.CreateRequest("signIn", "auth");
			request.AddParam("snid", Convert.ToInt32(snid).ToString());
			dapi.SendRequest(request, response =>
			{
				signInError = response.GetErrorMessage();
				signedInZid = response.GetData() != null ? (string)response.GetData()["zid"] : null;
			});
		}
	}
}
