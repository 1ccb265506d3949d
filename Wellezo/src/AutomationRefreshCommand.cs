/*
 * Answers the REFRESH command with the whole scene tree. Each GameObject becomes a list of
 * single-entry dictionaries holding its name, active flags, world and local coordinates, and the
 * calculator's metadata. RecurseChildren walks each transform's children, so every node's entry
 * nests a children listing, which produces the Root and children shape in the example. ProcessNode
 * handles one node and appends to the list it is given. The reply goes back under the Nodes_list
 * identifier, and mesh nodes and plain nodes share that name, told apart only by whether mesh_info
 * is present.
 */
using System.Collections;
using System.Collections.Generic;
using LitJson;
using Wellezo.Casino.Utility;
using UnityEngine;

/// <summary>
/// This command is used to refresh the node list. The automation tool will expect to receive this packet periodically to keep it updated. This command will answer with the packet with the node collection. 
/// </summary>
/// <remarks>
/// Nodes_list and Meshes_list are both send back under the same name (Nodes_list), the difference is have one has "mesh_info" and the other has "messages_sent". The distinction between the types of responses is reposponsibility of the BoxColliderCoordenateCalculator, 
/// which will only set the property "mesh_info" in the Nodes_List if there's a MeshRenderer or a BoxCollider on the 
/// object.
/// </remarks>
/// <example>
/// {"IDENTIFIER":"Nodes_list",
/// "DATA":[{"Root1":[{"name":"GameCore"},{"active_self":true},{"active_in_hierarchy":true},{"world_x":0},{"world_y":0},{"world_z":0},{"local_x":0},{"local_y":0},{"local_z":0},{"coordenate_type":"non_graphical"},{"mesh_info":[{"particulate_system":false}],"children":[]},{"Root2":[{"name":"Scripts"},{"active_self":true},{"active_in_hierarchy":true},{"world_x":0},{"world_y":0},{"world_z":0},{"local_x":0},{"local_y":0},{"local_z":0},{"coordenate_type":"non_graphical"},{"children":[{"name":"PokerScreen.cs"},{"active_self":true},{"active_in_hierarchy":true},{"world_x":0},{"world_y":0},{"world_z":0},{"local_x":0},{"local_y":0},{"local_z":0},{"coordenate_type":"non_graphical"}]},{"Root3":[{"name":"Fortune Wheel Manager"},{"active_self":true},{"active_in_hierarchy":true},{"world_x":-255},{"world_y":-193},{"world_z":1},{"local_x":-255},{"local_y":-193},{"local_z":1},{"coordenate_type":"ngui_widget"},{"NGUI_type":"UIPanel"},{"NGUI_depth":3},{"children":[{"name":"Fortune_bg"},{"active_self":true},{"active_in_hierarchy":true},{"world_x":0},{"world_y":0},{"world_z":0},{"local_x":0},{"local_y":0},{"local_z":0},{"coordenate_type":"ngui_widget"},{"NGUI_type":"UITexture"},{"NGUI_depth":3},{"children":[]},{"Root63":[{"name":"FortuneDisplay"},{"active_self":true},{"active_in_hierarchy":true},{"world_x":0},{"world_y":-37},{"world_z":-10},{"local_x":0},{"local_y":-37},{"local_z":-10},{"coordenate_type":"ngui_widget"},{"NGUI_type":"GameObject"},
/// {"Root70":[{"name":"CollectButton"},{"active_self":true},{"active_in_hierarchy":true},{"world_x":0},{"world_y":-193},{"world_z":-4},{"local_x":0},{"local_y":-193},{"local_z":-4},{"coordenate_type":"ngui_widget"},{"NGUI_type":"UIButton"},{"NGUI_depth":5},{"NGUI_sprite_name":"btn_claim_o"},{"NGUI_atlas_name":"SpecialEvents"},{"NGUI_label_message":""},{"NGUI_max_value":2},{"NGUI_min_value":2},{"NGUI_value":2},{"children":[]}]}
/// </example>
public class AutomationRefreshCommand : IAutomationServerResponse
{
    /// <summary>
    /// A public const, so a command table can use AutomationRefreshCommand.NAME as its key without
    /// an instance.
    /// </summary>
    public const string NAME = "REFRESH";
    /// <summary>
    /// Top-level entries, one list entry per root object, matching the Root1, Root2 entries in the
    /// example reply.
    /// </summary>
    protected List<Dictionary<string, object>> roots;
    protected string answerJson;
    /// <summary>
    /// An array of scene GameObjects, kept as a field so that traversal methods can share it during
    /// one refresh.
    /// </summary>
    protected GameObject[] allSceneObjects;
    /// <summary>
    /// Maps each name to an int. The example reply keys its roots as Root1, Root2, Root63 and so
    /// on, and this map can hold such per-name numbers so that repeated names stay distinct.
    /// </summary>
    protected Dictionary<string, int> uniqueNames;

    /// <summary>
    /// The identifier the answer goes back under.
    /// </summary>
    public const string RESPONSE_NAME = "Nodes_list";

    public AutomationRefreshCommand(CoordinatesCalculator calculator, ExecutionCallback callback, string message) : base(calculator, callback, message)
    {
    }

    /// <summary>
    /// Lists every root object of the scene with its children nested and answers under Nodes_list.
    /// </summary>
    public override IEnumerator Execute()
    {
        roots = new List<Dictionary<string, object>>();
        uniqueNames = new Dictionary<string, int>();
        allSceneObjects = Object.FindObjectsOfType<GameObject>();
        foreach (GameObject go in allSceneObjects)
        {
            if (go.transform.parent == null)
            {
                ProcessNode(go, roots);
            }
        }
        Dictionary<string, object> answer = new Dictionary<string, object>();
        answer["IDENTIFIER"] = RESPONSE_NAME;
        answer["DATA"] = roots;
        answerJson = JsonMapper.ToJson(answer);
        callback(answerJson);
        yield break;
    }

    private static void AddEntry(List<Dictionary<string, object>> node, string key, object value)
    {
        Dictionary<string, object> entry = new Dictionary<string, object>();
        entry[key] = value;
        node.Add(entry);
    }

    /// <summary>
    /// Processes a single node that doesn't have children (children will be processed recursively).
    /// </summary>
    /// <param name="go">The GameObject being processed .</param>
    /// <param name="root">The object handling the transversal through the nodes.</param>
    protected void ProcessNode(GameObject go, List<Dictionary<string, object>> root)
    {
        List<Dictionary<string, object>> node = new List<Dictionary<string, object>>();
        AddEntry(node, "name", go.name);
        AddEntry(node, "active_self", go.activeSelf);
        AddEntry(node, "active_in_hierarchy", go.activeInHierarchy);
        Vector3 world = go.transform.position;
        Vector3 local = go.transform.localPosition;
        AddEntry(node, "world_x", (double)world.x);
        AddEntry(node, "world_y", (double)world.y);
        AddEntry(node, "world_z", (double)world.z);
        AddEntry(node, "local_x", (double)local.x);
        AddEntry(node, "local_y", (double)local.y);
        AddEntry(node, "local_z", (double)local.z);
        Dictionary<string, object> metadata = new Dictionary<string, object>();
        calculator.GenerateObjectMetadata(go, metadata);
        foreach (KeyValuePair<string, object> item in metadata)
        {
            AddEntry(node, item.Key, item.Value is float ? (double)(float)item.Value : item.Value);
        }
        List<Dictionary<string, object>> children = new List<Dictionary<string, object>>();
        RecurseChildren(children, go.transform);
        AddEntry(node, "children", children);
        int count;
        uniqueNames.TryGetValue("Root", out count);
        uniqueNames["Root"] = ++count;
        AddEntry(root, "Root" + count, node);
    }
    /// <summary>
    /// Recursive function to add all the children on the JSON object (one Root member per gameobject, and a child member listing for each child gameobject.
    /// </summary>
    /// <param name="root">The json object that is being edited.</param>
    /// <param name="transform">The transformos the children we want to process.</param>
    protected void RecurseChildren(List<Dictionary<string, object>> root, Transform transform)
    {
        foreach (Transform child in transform)
        {
            ProcessNode(child.gameObject, root);
        }
    }
}
