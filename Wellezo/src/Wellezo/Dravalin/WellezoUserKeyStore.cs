/*
 * Holds a write-only user key on a class whose only constructor is private, with two constant key
 * names and methods to store, update and delete key data.
 */
using UnityEngine;

namespace Wellezo.Dravalin
{
public class WellezoUserKeyStore
{
    private static WellezoUserKeyStore instance = null;

    const string kUserKeyDataPlayerPrefKey = "userkey";
    const string kAnonKeyDataPlayerPrefKey = "anonkey";

    string _userkey = null;
    /// <summary>
    /// With no getter, the value can be set but never read back through this property.
    /// </summary>
    public string Userkey
    {
        set { _userkey = value; }
    }

    // Private to force singleton


    private WellezoUserKeyStore()
    {
    }

    //--------------------------------------
    // PLAYER PREFS
    //--------------------------------------


    public void StoreAppUserKeyUserIdAndZid(
            string label,
            string userkey,
            string userId,
            long zid,
            string token,
            string playerId,
            string expires,
            ZDKSNID snid) { }


    /// <summary>
    /// Takes only a player id, unlike the store method above, which takes the full set of user
    /// fields.
    /// </summary>
    public void UpdateAppAnonKeyUserPlayerId(
            string playerId) { }

    //--------------------------------------
    // CLEANUP
    //--------------------------------------

    public void DeleteStoredUserKeyData()
    {
    }

    public void DeleteStoredAnonKeyData()
    {
    }



}
}
