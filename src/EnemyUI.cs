/*
 * Keeps an enemy's UI pinned to the EnemyCustom UI anchor and refreshes the tooltip with the
 * enemy's FastCastSpeed every frame.
 */
using TMPro;
using UnityEngine;
using I2.Loc;
public class EnemyUI : MonoBehaviour
{
    public BattleEnemy MainScript;
    public EnemyCustom custom;
    public bool custompos;
    public Animator UIAni;
    public SimpleTooltip tooltip;

    private string ActcountLang;
    // Start is called before the first frame update
    void Start()
    {
        ActcountLang = I2.Loc.ScriptLocalization.UI_Battle_Tooltip.EnemyActCount;
        // Reparents the anchor to its great-grandparent, so it no longer inherits the transforms
        // of the two levels in between.
        custom.UI.transform.SetParent( custom.UI.transform.parent.parent.parent);
    }

    // Update is called once per frame
    void Update()
    {
        transform.position = custom.UI.transform.position;
        tooltip.TooltipString = string.Format(ActcountLang, MainScript.FastCastSpeed);
    }
    public void Init(BattleEnemy Main)
    {
        MainScript = Main;

    }
}
