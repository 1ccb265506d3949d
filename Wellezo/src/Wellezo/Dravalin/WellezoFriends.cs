using System;
using UnityEngine;

namespace Wellezo.Dravalin
{
	public class WellezoFriends
	{
		private static DapiClientV2 dapi = null;

		// This function must be called first.
		public static void Initialize (DapiClientV2 dapiClient)
		{		
			dapi = dapiClient;
		}

		#region Unity Friends Methods
		
		/// <summary>
		/// Used to retrieve our friends library version (client side; not from caduceus)
		/// </summary>
		public static void Version(DapiResponseCallback callback)
		{
			DapiRequest dapir = dapi.CreateRequest ("getVersion", "caduceus");
			dapir.AddParam ("action", "1");
			dapi.SendRequest (dapir, callback, true);
		}

		/// <summary>
		/// Add the specified friendZidAsString to caduceus and sets the status to friend requested or invited
		/// (which differs given proper checks in the code). If no path defined, not added to the dapi.
		/// </summary>
		public static void Add(string friendZidAsString, DapiResponseCallback callback)
		{
			DapiRequest dapir = dapi.CreateRequest ("addFriend", "caduceus");
			dapir.AddParam ("action", "2");
			dapir.AddParam ("zids", friendZidAsString);
			dapi.SendRequest (dapir, callback, true);		
		}
	
		
		/// <summary>
		/// To check between multi-zids within the params. The delim is ",", it returns a subset
		/// of those zids contained within caduceus.
		/// </summary>
		public static void AreFriends(string friendZidAsString, DapiResponseCallback callback)
		{
			DapiRequest dapir = dapi.CreateRequest("areFriends", "caduceus");
			dapir.AddParam("action", "3");
			dapir.AddParam("zids", friendZidAsString);
			dapi.SendRequest(dapir, callback, true);
		}
	
		/// <summary>
		/// Used to confirm a pending friend request. Only confirm friends that were requested to you.
		/// </summary>
		public static void Confirm(string friendZidAsString, DapiResponseCallback callback)
		{
			DapiRequest dapir = dapi.CreateRequest("confirmFriend", "caduceus");
			dapir.AddParam("action", "4");
			dapir.AddParam("zids", friendZidAsString);
			dapi.SendRequest(dapir, callback, true);
		}
	
		/// <summary>
		/// Used to deny a pending friend request if the user was requested only.
		/// </summary>
		public static void Deny(string friendZidAsString, DapiResponseCallback callback)
		{
			DapiRequest dapir = dapi.CreateRequest("denyFriend", "caduceus");
			dapir.AddParam("action", "5");
			dapir.AddParam("zids", friendZidAsString);
			dapi.SendRequest(dapir, callback, true);
		}
	
		/// <summary>
		/// Retrieves the friend zid list that is relegated to you by Caduceus, calls callback supplied as well.
		/// </summary>
		public static void GetList(DapiResponseCallback currentFriendListCallback, DapiResponseCallback pendingFriendListCallback, DapiResponseCallback invitedFriendListCallback)
		{
			if (currentFriendListCallback != null) {
				DapiRequest dapir = dapi.CreateRequest ("getList", "caduceus");
				dapir.AddParam ("action", "6");
				dapir.AddParam ("type", "0");
				dapi.SendRequest (dapir, currentFriendListCallback, true);
			}

			if (pendingFriendListCallback != null) {
				DapiRequest dapir = dapi.CreateRequest ("getList", "caduceus");
				dapir.AddParam ("action", "6");
				dapir.AddParam ("type", "2");
				dapi.SendRequest (dapir, pendingFriendListCallback, true);
			}

			if (invitedFriendListCallback != null) {
				DapiRequest dapir = dapi.CreateRequest ("getList", "caduceus");
				dapir.AddParam ("action", "6");
				dapir.AddParam ("type", "4");
				dapi.SendRequest (dapir, invitedFriendListCallback, true);
			}
		}
	
		/// <summary>
		/// Used to remove a friend, such as if they request an accepted zid
		/// This will remove the zid without checking the user's status as accepted, requested, or pending.
		/// </summary>
		public static void Remove(string friendZidAsString, DapiResponseCallback callback)
		{
			DapiRequest dapir = dapi.CreateRequest("removeFriend", "caduceus");
			dapir.AddParam ("action", "8");
			dapir.AddParam ("zids", friendZidAsString);
			dapi.SendRequest(dapir, callback, true);
		}
		#endregion
		
	}
}
