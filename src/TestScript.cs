using UnityEngine;
using UnityEngine.EventSystems;

#pragma warning disable 618
#pragma warning restore 618
public class TestScript : MonoBehaviour, IPointerEnterHandler
{

	public void OnPointerEnter(PointerEventData eventData)
	{
		// Test hook that only triggers a canvas lookup on hover.
		Misc.FindCanvas(transform);
	}

	// Start is called before the first frame update
	void Start()
	{

	}

	// Update is called once per frame
	void Update()
	{

	}
}
