/*
 * Window that announces a character's unlocked passive. It fills the title, icon, bold passive
 * name and description from the character. It plays a passive video when the character's battle
 * prefab provides one through CharInfos; otherwise it hides the video and shortens the window.
 */
using I2.Loc;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.Video;

public class PassiveUnlock : UI
{
	public void Init(Character info)
	{
		this.Name.text = string.Format(ScriptLocalization.UI.PassiveUnlock, info.Name);
		if (info.GetData.PassiveIcon != null)
		{
			this.PassiveImage.sprite = Misc.CreatSprite(info.GetData.PassiveIcon);
		}
		this.Desc.text = "<b>" + info.PassiveName + "</b>\n\n" + info.PassiveDes;
		CharInfos component = info.GetData.BattleChar.GetComponent<CharInfos>();
		if (component != null && component.Passive != null)
		{
			this.PassiveMovie.clip = component.Passive;
			this.Desc.rectTransform.sizeDelta = new Vector2(this.Desc.rectTransform.sizeDelta.x, 0f);
		}
		else
		{
			this.PassiveMovie.gameObject.SetActive(false);
			// With no video, the player is hidden and the window shrinks by 420 units. For
			// example, a height of 900 becomes 480.
			this.WindowRect.sizeDelta = new Vector2(this.WindowRect.sizeDelta.x, this.WindowRect.sizeDelta.y - 420f);
		}
		ContentSizeFitter component2 = this.WindowRect.GetComponent<ContentSizeFitter>();
		// Turning the ContentSizeFitter off, running a vertical layout pass and turning it back on
		// applies the changed sizes right away.
		component2.enabled = false;
		component2.SetLayoutVertical();
		component2.enabled = true;
	}

	public TextMeshProUGUI Name;

	public TextMeshProUGUI Desc;

	public Image PassiveImage;

	public VideoPlayer PassiveMovie;

	public RectTransform WindowRect;
}
