/*
 * Moves the child named BlurImage onto the nearest Canvas at or above this object, found at Start
 * or on each EditorUpdate call.
 */
using UnityEngine;
using UnityEngine.UI;

public class BlurWindow : MonoBehaviour
{
	private GameObject MyCanvas;

	private void Start()
	{
		FindCanvas();
	}

	private void Update()
	{
		((Component)((Component)this).transform.Find("BlurImage")).transform.position = MyCanvas.transform.position;
	}

	public void EditorUpdate()
	{
		FindCanvas();
		if ((Object)MyCanvas != (Object)null)
		{
			((Component)((Component)this).transform.Find("BlurImage")).transform.position = MyCanvas.transform.position;
		}
	}

	public void FindCanvas()
	{
		Transform current = ((Component)this).transform;
		// Climbs parents until a Canvas or the root is reached; MyCanvas keeps its old value if
		// none is found.
		while (true)
		{
			if ((Object)((Component)current).GetComponent<Canvas>() != (Object)null)
			{
				MyCanvas = ((Component)current).gameObject;
				break;
			}
			if ((Object)current.parent == (Object)null)
			{
				break;
			}
			current = current.parent;
		}
	}
}
