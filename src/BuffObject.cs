/*
 * Drives one icon in a buff row, for either a Buff or a Skill_Extended. Hovering opens the
 * matching tooltip and leaving closes it, while Update shows the stack count when there are two or
 * more stacks.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class BuffObject : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler, IEventSystemHandler
{
	public void OnPointerEnter(PointerEventData eventData)
	{
		if (this.MyBuff != null)
		{
			if (this.fieldobject)
			{
				// The last argument is 1 for field icons, flagged in Buff.Set, and 0 in battle.
				ToolTipWindow.BuffToolTip(base.transform, this.MyBuff, 0, 1);
			}
			else
			{
				ToolTipWindow.BuffToolTip(base.transform, this.MyBuff, 0, 0);
			}
		}
		// This check is independent of the one above, so an icon holding both would open two
		// tooltips.
		if (this.SkillEx != null)
		{
			ToolTipWindow.NewToolTip(base.transform, this.SkillEx.Data.Name + "\n\n" + this.SkillEx.DescExtended(this.SkillEx.ExtendedDes()), 300, new Vector2(1f, 1f), new Vector2(1f, 1f), Vector2.zero);
		}
	}

	public void OnPointerExit(PointerEventData eventData)
	{
		ToolTipWindow.ToolTipDestroy();
	}

	public void SkillExtendedIcon(Skill_Extended ex)
	{
		this.Icon.sprite = ex.Data.IsIcon;
		if (ex.Data.Debuff)
		{
			this.Border.sprite = this.BorderRed;
		}
		else
		{
			// Non-debuff skill icons move to the front, the same ordering Buff.Set uses.
			base.transform.SetAsFirstSibling();
		}
		this.SkillEx = ex;
	}

	private void Start()
	{
	}

	private void Update()
	{
		if (this.MyBuff != null)
		{
			// A single stack shows no number.
			if (this.MyBuff.StackNum >= 2)
			{
				this.StackText.text = this.MyBuff.StackNum.ToString();
				return;
			}
			this.StackText.text = string.Empty;
			return;
		}
		else
		{
			this.StackText.text = string.Empty;
			return;
		}
	}

	public Buff MyBuff;

	public Skill_Extended SkillEx;

	public Image Icon;

	public Image IconTimer;

	public Image Border;

	public Sprite BorderRed;

	public Sprite BorderDot;

	public Sprite BorderCC;

	public Text StackText;

	/// <summary>
	/// Set by Buff.Set for icons placed in field windows; it selects the field tooltip mode.
	/// </summary>
	public bool fieldobject;
}
