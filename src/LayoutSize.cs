using UnityEngine;

/// <summary>
/// Marks a child whose RectTransform counts in Misc.ChildsSizeHeight.
/// </summary>
public class LayoutSize : MonoBehaviour
{
}
