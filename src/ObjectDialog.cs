/*
 * Holds the dialog window's UI references for an EventObject and has no behaviour of its own.
 */
using UnityEngine;
using UnityEngine.UI;

public class ObjectDialog : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
	}

    public GameObject Window;

    public EventObject EO;

    public Text ObjectName;

    public Text ObjectText;

    public Image ObjectImage;

    public Button Trigger;

    public Text TriggerText;

    public Text CancelText;
}
