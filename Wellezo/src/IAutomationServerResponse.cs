using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Wellezo.Casino.Utility;

/// <summary>
/// This is the parent class for all the javascript commands object format. All commands should derive from this class. 
/// </summary>
/// <example>
/// {
/// “IDENTIFIER”:” RetrieveUsingRelative “,
/// “DATA”: [{“nodeName”: “Facebook Avatar”},{ “distanceX” : 10 }, { “distanceY”: 10 }]
/// }
/// </example>
public abstract class IAutomationServerResponse
{
    /// <summary>
    /// The coordenate calculator that will be used to retrieve the node information that is required.
    /// </summary>
    /// <see cref="CoordinatesCalculator"/>
    protected CoordinatesCalculator calculator;

    /// <summary>
    /// Action that the responses should call once they have finished they execution. It's important that this parameters do get fire always, otherwise we could block other command executions.
    /// </summary>
    protected ExecutionCallback callback;

    /// <summary>
    /// The message that was sent by the javascript and that triggered the command.
    /// </summary>
    protected string message;

    /// <summary>
    /// The functionality that should be overwritten
    /// </summary>
    /// <returns>Coroutine IEnumerator - required by HierarchyManager so is able to handle events after this commands have been executed.</returns>
    public abstract IEnumerator Execute();

    /// <summary>
    /// Initializes a new instance of the <see cref="IAutomationServerResponse"/> class.
    /// </summary>
    /// <param name="calculator">The coordenate calculator object reference.</param> 
    /// <param name="callback">The callback to inform HierarchyManager that execution has finish.</param>
    /// <param name="message">The original message received, which can contain additional parameters found on its DATA field.</param>        
    public IAutomationServerResponse(CoordinatesCalculator calculator, ExecutionCallback callback, string message)
    {
        this.calculator = calculator;
        this.callback = callback;
        this.message = message;
    }

    /// <summary>
    /// Delegate that matches a to method that will receive a string as a parameter.
    /// </summary>
    public delegate void ExecutionCallback(string message);
}
