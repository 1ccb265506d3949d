/*
 * Builds an indented text dump of the scene hierarchy under the object named Root by appending
 * lines to treeOutput.
 */
using UnityEngine;


public class ConsoleCommandTree {

	/// <summary>
	/// Accumulates across calls; nothing shown here resets it.
	/// </summary>
	string treeOutput = "";
	public ConsoleCommandTree()
	{
	}
	

    // Sample code to scan the hierarchy
	private void DebugRoot()
    {
    	DebugDeeper(GameObject.Find("Root").transform, 1);
    }

    /// <summary>
    /// Depth-first, two spaces per level: Root at level 1 gets 2 spaces, its children 4, their
    /// children 6.
    /// </summary>
    private void DebugDeeper(Transform trans, int level)
    {
        for(int i=0; i< level*2; i++)
        {
        	treeOutput += " ";
        }
        treeOutput += trans.gameObject.name + "\n";
        foreach (Transform part in trans)
        {
            DebugDeeper(part, level+1);
        }
    }
}
