/*
 * Shows one passive item as a bold name and an icon, and shows a tooltip built from that item
 * while the pointer is over it.
 */
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ArkItemView : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler, IEventSystemHandler
{
	private void Start()
	{
	}

	/// <summary>
	/// Call this before any pointer events arrive, because both pointer handlers read Item.
	/// </summary>
	public void Init(Item_Passive _Item)
	{
		this.Item = _Item;
		this.Name.text = "<b>" + this.Item.GetName + "</b>";
		this.Icon.sprite = this.Item.GetSprite;
	}

	public void OnPointerEnter(PointerEventData eventData)
	{
		ToolTipWindow.NewToolTip(base.transform, this.Item.ToolTip(), 350, new Vector2(1f, 1f), new Vector2(1f, 1f), new Vector2(0f, 1f));
	}

	public void OnPointerExit(PointerEventData eventData)
	{
		ToolTipWindow.ToolTipDestroy();
	}

	public Image Icon;

	public TextMeshProUGUI Name;

	public Item_Passive Item;
}
