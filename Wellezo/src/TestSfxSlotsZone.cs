/*
 * Test script that drives a SmartFox slots session through callbacks. After the connection, there
 * are login steps for the poker and casino zones, a room list, joining a room and a game, and a
 * spin, each with its own success handler. The connection, the poker login and the casino login
 * also have failure and error handlers, which receive a reason string, an exception or an error
 * code with a payload. The two session fields carry state between these separately invoked
 * callbacks.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using Wellezo.Casino.Unity;
using Wellezo.Casino.Platform;
using Wellezo.Casino.Utility;
using Wellezo.Casino.Auth;
using Wellezo.Poker.Slots.Common;
using Wellezo.Poker.Slots.Common.Smartfox;
using Wellezo.Casino.Platform.SmartFox;
using Wellezo.Poker.Smartfox;
using Wellezo.Poker.Slots.Common.Smartfox.Packets.Response;
using Wellezo.Casino;
using Wellezo.Casino.Smartfox;
using Wellezo.Casino.Platform.SmartFox.Packets.Request;

/**
 * Test script for a slots zone from SmartFox in Unity
 */
public class TestSfxSlotsZone : Behavior
{
    /** Caesar test room */
    private const int CaesarRoomId = 100;
    private const string CaesarTheme = "Caesar";
    
    /// <summary>
    /// Kept as fields so that later callbacks reach the same poker and slots sessions created
    /// earlier in the sequence.
    /// </summary>
    private PokerSession pSession;
    private SlotsSession sSession;
    
    /**
     * Start.  Get user on and set callbacks
     */
    public void Start()
    {
        // Logged first, so the test output marks where the run began.
        Debug.Log("TEST: SfxSlotsZone().Start()...");
        User user = CasinoApp.Instance.user;
        user.loginCompleted += OnConnected;
        user.loginFailed += OnConnectionFailed;
        user.LogIn();
    }
    
    /**
     * Connected.  Wooo!.  Log In to all our game zones.
     */
    public void OnConnected( User user )
    {
        Debug.Log("TEST: connected as " + user.userData.zid);
        LoginToPoker();
    }
    
    public void LoginToPoker()
    {
        pSession = new PokerSession();
        pSession.loggedIn += OnPokerLogin;
        pSession.loginFailure += OnPokerLoginFailed;
        pSession.error += OnPokerError;
        SmartfoxConnectionManager.Instance.SetActiveSession(pSession);
        pSession.SetSessionActivated();
        Login login = new Login();
        login.zid = CasinoApp.Instance.user.userData.zid;
        login.password = CasinoApp.Instance.user.signedRequest != null ? CasinoApp.Instance.user.signedRequest.token : null;
        pSession.LogIn(login, PokerSession.Zone);
    }
    
    public void OnPokerLogin()
    {     
        Debug.Log("TEST: logged in to poker");
        LoginToCasino();
    }
    
    public void LoginToCasino()
    {
        sSession = SlotsSession.Instance;
        sSession.casinoLoginSuccess += OnCasinoLogin;
        sSession.getRoomListSuccess += OnGetRoomListSuccess;
        sSession.joinRoomSuccess += OnJoinRoomSuccess;
        sSession.joinGameSuccess += OnJoinGameSuccess;
        sSession.spinSuccess += OnSpinSuccess;
        pSession.error += OnCasinoError;
        sSession.LogIn();
    }
    
    public void OnCasinoLogin()
    {
        Debug.Log("TEST: logged in to " + SlotsSession.Zone);
        sSession.GetRoomList();
    }
    
    public void OnGetRoomListSuccess( List<CasinoRoom> rooms )
    {
        foreach (CasinoRoom room in rooms)
        {
            Debug.Log("TEST: room " + room.id + " " + room.gameType + " " + room.theme);
        }
        sSession.JoinRoom(CaesarRoomId);
    }
    
    public void OnJoinRoomSuccess()
    {
        Debug.Log("TEST: joined room " + sSession.roomId);
        sSession.JoinGame(sSession.roomId, CaesarTheme);
    }
    
    /// <summary>
    /// Receives the joined game's id, its current machine and a smartBet value held as a long.
    /// </summary>
    public void OnJoinGameSuccess( string gameId, string currentMachine, long smartBet )
    {
        Debug.Log("TEST: playing " + currentMachine + " as " + gameId + ", spinning " + smartBet);
        sSession.Spin(sSession.roomId, gameId, smartBet);
    }

    public void OnSpinSuccess( SlotsSpin spinResponse )
    {
        List<string> stops = new List<string>();
        foreach (SlotsReel reel in spinResponse.reels)
        {
            stops.Add(reel.position.ToString());
        }
        Debug.Log("TEST: spin of " + spinResponse.bet + " stopped at " + string.Join(",", stops.ToArray()) + ", paid " + spinResponse.payout + " on " + spinResponse.payoutEntries.Count + " lines");
        sSession.LogOut();
        OnCasinoLogOut();
    }
    
    public void OnCasinoLogOut()
    {
        Debug.Log("TEST: logged out of " + SlotsSession.Zone);
    }
    
    public void OnConnectionFailed( User user, int errorCode, CheckableDictionary payload )
    {
        Debug.LogError("TEST: connection failed: " + errorCode);
    }
    
    public void OnPokerLoginFailed( string reason )
    {
        Debug.LogError("TEST: poker login failed: " + reason);
    }
    
    public void OnPokerError( System.Exception e )
    {
        Debug.LogError("TEST: poker error: " + e.Message);
    }
    
    public void OnCasinoLoginFailed( string reason )
    {
        Debug.LogError("TEST: casino login failed: " + reason);
    }
    
    public void OnCasinoError( System.Exception e )
    {
        Debug.LogError("TEST: casino error: " + e.Message);
    }
}
