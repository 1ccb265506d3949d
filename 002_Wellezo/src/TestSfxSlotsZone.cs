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

/**
 * Test script for a slots zone from SmartFox in Unity
 */
public class TestSfxSlotsZone : Behavior
{
    /** Caesar test room */
    private const int CaesarRoomId = 100;
    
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
    }
    
    /**
     * Connected.  Wooo!.  Log In to all our game zones.
     */
    public void OnConnected( User user )
    {
    }
    
    public void LoginToPoker()
    {
    }
    
    public void OnPokerLogin()
    {     
    }
    
    public void LoginToCasino()
    {
    }
    
    public void OnCasinoLogin()
    {
    }
    
    public void OnGetRoomListSuccess( List<CasinoRoom> rooms )
    {
    }
    
    public void OnJoinRoomSuccess()
    {
    }
    
    /// <summary>
    /// Receives the joined game's id, its current machine and a smartBet value held as a long.
    /// </summary>
    public void OnJoinGameSuccess( string gameId, string currentMachine, long smartBet )
    {
    }

    public void OnSpinSuccess( SlotsSpin spinResponse )
    {
    }
    
    public void OnCasinoLogOut()
    {
    }
    
    public void OnConnectionFailed( User user, int errorCode, CheckableDictionary payload )
    {
    }
    
    public void OnPokerLoginFailed( string reason )
    {
    }
    
    public void OnPokerError( System.Exception e )
    {
    }
    
    public void OnCasinoLoginFailed( string reason )
    {
    }
    
    public void OnCasinoError( System.Exception e )
    {
    }
}
