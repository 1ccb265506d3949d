using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// This class is part of the chain of responsability pattern. This is the initial command, and the framework for all the commands that will need to be implement for each nodetype.
/// </summary>
/// <remarks>
/// Every command has a pointer to the next command in the context of responsability chain.
/// </remarks>
public abstract class ICoordenateCalculatorCommand
{
    /// <summary>
    /// The next command in the chain.
    /// </summary>
    protected ICoordenateCalculatorCommand next;

    /// <summary>
    /// The chain's context.
    /// </summary>
    protected CoordinatesCalculator context;

    /// <summary>
    /// The name of the calculator. All calculators must have a unique name.
    /// </summary>
    /// <returns>The calculator name.</returns>
    public abstract string GetCalculatorName();        

    /// <summary>
    /// Determines whether a set of nodes should be processed by this command.
    /// </summary>
    /// <returns>The filter value, which need to be a power of 2 and unique.</returns>
    public abstract int GetFilterValue();

    /// <summary>
    /// Initializes a new instance of the <see cref="ICoordenateCalculatorCommand"/> class.
    /// </summary>
    /// <param name="context">The context the command belongs to.</param>
    public ICoordenateCalculatorCommand(CoordinatesCalculator context) : this(context, null)
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="ICoordenateCalculatorCommand"/> class.
    /// </summary>
    /// <param name="context">The context the command belongs to.</param>
    /// <param name="next">The next command in the chain.</param>
    public ICoordenateCalculatorCommand(CoordinatesCalculator context, ICoordenateCalculatorCommand next)
    {
        this.context = context;
        this.next = next;
    }

    //filters are used to activate or deactivate a command
    private static int filterIndex = 0;

    /// <summary>
    /// A command's filter value: the next unused power of 2, taken once by each command.
    /// </summary>
    protected static int FilterValue(ref int commandFilter)
    {
        if (commandFilter == 0)
        {
            commandFilter = 1 << filterIndex++;
        }
        return commandFilter;
    }
    
    /// <summary>
    /// Process the metadata. This function should not be called outside of this instance.
    /// </summary>
    /// <remarks>
    /// Atentio: Do not call inside this to AddMetadataWrapper. This is why there's this function, so we can call the next item when needed.
    /// </remarks>
    /// <param name="go">The GameObject that represents an Unity Node.</param>
    /// <param name="metadataHolder">The Dictionary that will contain the metadata on exit.</param>
    protected virtual void AddMetadata(GameObject go, System.Collections.Generic.Dictionary<string, object> metadataHolder)
    {
    }

    /// <summary>
    /// Wrapper that processes or passes the metadata to the next command.
    /// </summary>
    /// <remarks>
    ///IMPORTANT: It also tests if the command is active or not before processing the node.
    ///Do not change this code unless you are sure of what you are doing or add AddMetadata(go, metadataHolder) inside. We chose to drop the recursion to keep it 
    ///as efficient as possible and avoid cyclic references if a command fails of doesn't call the base method.
    ///</remarks>        
    /// <param name="go">The GameObject that represents an Unity Node.</param>
    /// <param name="metadataHolder">The Dictionary that will contain the metadata on exit.</param>
    public virtual void AddMetadataWrapper(GameObject go, System.Collections.Generic.Dictionary<string, object> metadataHolder)
    {
        for (ICoordenateCalculatorCommand command = this; command != null; command = command.next)
        {
            if ((command.context.filter & command.GetFilterValue()) != 0)
            {
                command.AddMetadata(go, metadataHolder);
            }
        }
    }
}
