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

	/// <summary>
	/// An empty argument or Root dumps from Root; a '-' separated path of child names under Root
	/// dumps from that child; a path that leads nowhere is invalid.
	/// </summary>
	public string Run(string s)
	{
		GameObject root = GameObject.Find("Root");
		string[] path = s.Trim().Split('-');
		if (root == null || (path[0].Length > 0 && path[0] != "Root"))
		{
			return "Invalid path: " + s;
		}
		Transform trans = root.transform;
		for (int i = 1; i < path.Length && trans != null; i++)
		{
			trans = trans.Find(path[i]);
		}
		if (trans == null)
		{
			return "Invalid path: " + s;
		}
		if (trans == root.transform)
		{
			DebugRoot();
		}
		else
		{
			DebugDeeper(trans, 1);
		}
		return treeOutput;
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
