/*
 * Collects metadata for each node. GenerateObjectMetadata hands a GameObject and a dictionary to a
 * chain of ICoordenateCalculatorCommand objects, and each command can add entries for the node
 * types it handles before passing the node on. The chain, the screen-inversion flag and the filter
 * mask are set through write-only properties before generating, and the filter decides which
 * commands are active. HierarchyManager owns one calculator, and subclasses such as
 * PokerHierarchyManager build its chain in SetupCalculator.
 */
using UnityEngine;

using System.Collections.Generic;

/// <summary>
/// This class is the context that makes use of all the existing commands to calculate coordenates.
/// </summary>
public class CoordinatesCalculator
{
    /// <summary>
    /// Constant value used to specify which nodes we want to display. Show nothing.
    /// </summary>
    public const int SHOW_NONE = 0x00;

    /// <summary>
    /// Constant value used to specify which nodes we want to display. Show everything.
    /// </summary>
    public const int SHOW_ALL = 0xFFFFFF;

    //should all coordenates be adjusted to screen orientation?
    private bool screenInverted;

    //which nodes do we want to display?
    private int currentFilter;

    //Start of the chain of responsibility. Pointer to whichever command is on top of the chain.
    protected ICoordenateCalculatorCommand chainOfCommand;

    /// <summary>
    /// Initializes a new instance of the <see cref="CoordinatesCalculator"/> class.
    /// </summary>
    public CoordinatesCalculator()
    {
    }

    /// <summary>
    /// Initializes all the commands that exist. Add any new command (or change the order) here.
    /// </summary>
    static CoordinatesCalculator()
    {
        ICoordenateCalculatorCommand[] commands = {
            new NodeCoordinateCalculator(null), new NGUICoordinateCalculator(null), new UILabelCoordinateCalculator(null),
            new UISpriteCoordinateCalculator(null), new UISliderCoordinateCalculator(null), new UIToggleCoordinateCalculator(null),
            new MeshCoordinateCalculator(null), new BoxColliderCoordinateCalculator(null) };
        foreach (ICoordenateCalculatorCommand command in commands)
        {
            command.GetFilterValue();
        }
    }

    /// <summary>
    /// Whether to create negative Y values from inverting Y.
    /// </summary>
    /// <value><c>true</c> if the screen is inverted, <c>false</c> otherwise</value>
    public bool isScreenInverted
    {
        // Write-only; set it before generating, because it affects every Y value produced
        // afterwards.
        set
        {
            screenInverted = value;
        }
    }

    /// <summary>
    /// Filter that determines what set of nodes to return.
    /// </summary>
    /// <value>The filter value, one of the CoordinatesCalculator constants.</value>
    public int filter
    {
        // SHOW_NONE (0) has no bits set, and SHOW_ALL (0xFFFFFF) has the low 24 bits set. Because
        // each command's filter value is a distinct power of two, SHOW_ALL covers every such value
        // from 1 up to 0x800000.
        get
        {
            return currentFilter;
        }
        set
        {
            currentFilter = value;
        }
    }

    /// <summary>
    /// Sets (replaces) the chain of responsibility for the calculator. It's recommended to set before calling GenerateObjectMetadata.
    /// </summary>
    /// <value>The chain.</value>
    public ICoordenateCalculatorCommand chain
    {
        // Replaces only the head of the chain. Commands link onward through their own next field,
        // so setting this swaps the whole chain at once.
        set
        {
            chainOfCommand = value;
        }
    }

    /// <summary>
    /// Generates the metadata for a given GameObject.
    /// </summary>
    /// <param name="go">The GameObject that represents an Unity Node. </param>
    /// <param name="metadataHolder">The Dictionary that will contain the metadata on exit.</param>
    public void GenerateObjectMetadata(GameObject go, System.Collections.Generic.Dictionary<string, object> metadataHolder)
    {
        if (chainOfCommand != null)
        {
            chainOfCommand.AddMetadataWrapper(go, metadataHolder);
        }
    }
}
