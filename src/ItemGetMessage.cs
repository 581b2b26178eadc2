/*
 * Init fills a message with an item's name, description and sprite, then schedules the message's
 * GameObject for destruction five seconds later.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class ItemGetMessage : MonoBehaviour
{
	private void Start()
	{
	}

	public void Init(ItemBase Item)
	{
		ItemNameText.text = Item.GetName;
		ItemSubText.text = Item.GetDescription;
		ItemIcon.sprite = Item.GetSprite;
		UnityEngine.Object.Destroy(base.gameObject, 5f);
	}

	private void Update()
	{
	}

	public Text ItemNameText;

	public Text ItemSubText;

	public Image ItemIcon;

    public static GameObject ShowPassiveMessage;
}
