/*
 * Runs inside the game as a MonoBehaviour and answers an automation tool over a socket. Start sets
 * up the socket side, the command table and the calculator. SetupAutomationServerCommands fills
 * commandAbstractFactory, which maps a command identifier string to a factory that builds an
 * IAutomationServerResponse from the calculator, a completion callback and the raw message.
 * ParseDriverCommand turns an incoming JSON string into such a response, and LateUpdate then waits
 * on the pending response held in callback and sends the result back through TellServer. After
 * timeout seconds (5 by default), LateUpdate sends a reply anyway, so the tool is not left
 * waiting. Both setup methods are virtual, so game-specific subclasses such as
 * PokerHierarchyManager supply their own commands and calculator chain. Because Unity destroys the
 * component on a scene change, which also drops the socket, a manually added instance needs
 * DontDestroyOnLoad to survive.
 */
using UnityEngine;

using System;
using System.Net.Sockets;
using System.Collections.Generic;
using LitJson;

/// <summary>
/// This class has all the communication with Unity, the server and the automation tool. It's the client "face" of the HierarchyTool.
/// </summary>
/// <remarks>
/// Handling the HierarchyManager outside of its context could mean trouble, if it's required make sure you are not destroying it without realizing the auto-destruction that happens 
/// when the game is changing scene (so you would be messing up the socket connection). To avoid the default auto-destroy behiavor use DontDestroyOnLoad in case you are adding an 
/// instance manually in one of your GameObjects.
/// </remarks>
public class HierarchyManager : MonoBehaviour
{
    /// <summary>
    /// A public const, so other classes can read it as HierarchyManager.ALL without an instance.
    /// </summary>
    public const string ALL = "ALL";
    /// <summary>
    /// Static, so it is shared by every HierarchyManager and subclass instance. A manager kept with
    /// DontDestroyOnLoad and another added in a new scene would both see this same field.
    /// </summary>
    private static HierarchyManager _instance;

    /// <summary>
    /// The socket communication's client.
    /// </summary>
    protected IHierarchySocketCommunication socket;

    /// <summary>
    /// The context/receiver that will retrieve the metadata.
    /// </summary>
    protected CoordinatesCalculator calculator;

    /// <summary>
    /// Factory method protype
    /// </summary>
    /// <returns>The one of the classes that derive from the IAutomationServerResponse..</returns>
    /// <param name="calculator">The context/receiver that will retrieve the metadata..</param>
    /// <param name="callback">The function to call after the command is executed..</param>
    /// <param name="message">The message that triggered the actions.</param>
    protected delegate IAutomationServerResponse factoryMethod(CoordinatesCalculator calculator, IAutomationServerResponse.ExecutionCallback callback, string message);
    
    /// <summary>
    /// The commands that can be triggered by a message from the AutomationTool
    /// </summary>
    protected Dictionary<string, factoryMethod> commandAbstractFactory;

    /// <summary>
    /// Reference to an object that will execute the callback after the command is processed.
    /// </summary>
    protected IAutomationServerResponse callback;

    ///seconds to timeout and pass a response anyway.
    public int timeout = 5;

    //whether the pending response has been started, when, and whether it has answered
    private bool callbackStarted;
    private float callbackStartTime;
    private bool callbackAnswered;

    #region Driver Commands and Callbacks
    /// <summary>
    /// Store which commands the target (unity) application will accept from the Automation Server.
    /// </summary>
    protected virtual void SetupAutomationServerCommands()
    {
        commandAbstractFactory = new Dictionary<string, factoryMethod>();
    }

    /// <summary>
    /// Initializes the calculator.
    /// </summary>
    protected virtual void SetupCalculator()
    {
        calculator = new CoordinatesCalculator();
        calculator.chain = new NodeCoordinateCalculator(calculator);
        calculator.filter = CoordinatesCalculator.SHOW_ALL;
    }

    /// <summary>
    /// The pending response has answered: its answer goes back to the automation tool.
    /// </summary>
    private void OnCommandExecuted(string message)
    {
        callbackAnswered = true;
        TellServer(message);
    }
    #endregion

    #region Manager State
    /// <summary>
    /// Start this instance. Initialize the manager (socket connection on the unity side and all the commands).
    /// </summary>
    private void Start()
    {
        if (_instance != null && _instance != this)
        {
            return;
        }
        _instance = this;
        SetupCalculator();
        SetupAutomationServerCommands();
        LookForConnections();
    }

    /// <summary>
    /// Unity destroys the component on a scene change, which drops the socket.
    /// </summary>
    private void OnDestroy()
    {
        if (_instance == this)
        {
            _instance = null;
        }
        if (socket != null)
        {
            socket.Close();
            socket = null;
        }
    }

    /// <summary>
    /// Every frame (if there's a callback set) wait for it to complete and send the response back.
    /// </summary>
    public void LateUpdate()
    {
        IAutomationServerResponse pending = callback;
        if (pending == null)
        {
            return;
        }
        if (!callbackStarted)
        {
            callbackStarted = true;
            callbackAnswered = false;
            callbackStartTime = Time.realtimeSinceStartup;
            StartCoroutine(pending.Execute());
        }
        if (!callbackAnswered && Time.realtimeSinceStartup - callbackStartTime > timeout)
        {
            TellServer("{}");
            callbackAnswered = true;
        }
        if (callbackAnswered)
        {
            callbackStarted = false;
            callback = null;
        }
    }
    #endregion

    #region Connection Management
    /// <summary>
    /// Used to wait for the AM's connection instead of keep checking it every update cycle.
    /// </summary>
    public void LookForConnections()
    {
        if (socket == null)
        {
            socket = new HierarchySocketCommunicationServer(this);
        }
    }
    #endregion

    #region ACTIONS 
    /// <summary>
    /// This function is used by the class itself to send messages back to the AM. The class call a socket connection framework to send the message.
    /// </summary>
    /// <param name="message">The Message to be sent to the server/Automation Tool.</param>
    public void TellServer(string message)
    {
        if (socket != null)
        {
            socket.SocketWrite(message);
        }
    }
    #endregion

    #region String Parser 
    /// <summary>
    /// Parses the driver command. Command string is sent over a socket and should be in JSON format. Here we convert it to our command object.
    /// </summary>
    /// <param name="cmd">The command string received from the automation tool.</param>
    public void ParseDriverCommand(string cmd)
    {
        string identifier;
        try
        {
            identifier = (string)JsonMapper.ToObject(cmd)["IDENTIFIER"];
        }
        catch (Exception e)
        {
            Debug.LogWarning("[Automation] not a command: " + cmd + " (" + e.Message + ")");
            return;
        }
        factoryMethod factory;
        if (identifier == null || !commandAbstractFactory.TryGetValue(identifier, out factory))
        {
            Debug.LogWarning("[Automation] unknown command " + identifier);
            return;
        }
        callback = factory(calculator, OnCommandExecuted, cmd);
    }
    #endregion

}
