/// <summary>
/// Result of AStar.NodeFind: whether a node at the position was found, the node, and its index in
/// the searched list.
/// </summary>
public class NodeFindReturn
{
	public bool BOOL;

	public Node NODE;

	public int NUM;
}
