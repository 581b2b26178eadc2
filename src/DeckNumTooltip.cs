/*
 * Tooltip that fills the localized deck-count text with the ally team's deck and used-deck sizes
 * on hover, then shows it.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class DeckNumTooltip : SimpleTooltip
{
	// Start is called before the first frame update
	void Start()
	{
		
	}

	public override void OnPointerEnter(PointerEventData eventData)
	{
		TooltipString = string.Format(I2.Loc.ScriptLocalization.UI_Battle_Tooltip.DeckNum, BattleSystem.instance.AllyTeam.Skills_Deck.Count, BattleSystem.instance.AllyTeam.Skills_UsedDeck.Count);

		base.OnPointerEnter(eventData);
	}
}
