/*
 * Poker version of HierarchyManager. It overrides the two virtual setup hooks: SetupCalculator
 * builds the calculator's command chain from the poker-relevant processors, and
 * SetupAutomationServerCommands registers the JSON command identifiers it accepts. The socket,
 * parsing and response flow is inherited unchanged.
 */
using Wellezo.Casino.Platform.Zoom;
using Wellezo.Casino.Unity.ObjectPool;
using Wellezo.Casino.Utility;
using UnityEngine;

/// <summary>
/// This is a core class of the Hierarchy Automation tool. The HierarchyManager class enables the ungine and unity driver part to interact using commands. It as servers as a framework to be extended so 
/// more specific games (slots, poker) can benefit from it.
/// </summary>
public class PokerHierarchyManager : HierarchyManager
{            
    /// <summary>
    /// Unity creates MonoBehaviour instances itself, so this constructor runs when Unity
    /// instantiates the component, not when game code calls new.
    /// </summary>
    public PokerHierarchyManager()
    {
    }

    /// <summary>
    /// Sets the calculator. Binds the context to all the Poker specific command processors (meshes, labels, sliders, toggles).
    /// </summary>
    protected override void SetupCalculator()
    {
        calculator = new CoordinatesCalculator();
        calculator.chain = new NodeCoordinateCalculator(calculator,
            new NGUICoordinateCalculator(calculator,
            new UILabelCoordinateCalculator(calculator,
            new UISpriteCoordinateCalculator(calculator,
            new UISliderCoordinateCalculator(calculator,
            new UIToggleCoordinateCalculator(calculator,
            new MeshCoordinateCalculator(calculator,
            new BoxColliderCoordinateCalculator(calculator))))))));
        calculator.filter = CoordinatesCalculator.SHOW_ALL;
    }

    /// <summary>
    /// Setups the Automation server with commands that we accept. The commands are string from the JSON message
    /// </summary>
    protected override void SetupAutomationServerCommands()
    {
        base.SetupAutomationServerCommands();
        commandAbstractFactory[AutomationRefreshCommand.NAME] = (calculator, callback, message) => new AutomationRefreshCommand(calculator, callback, message);
    }
}
