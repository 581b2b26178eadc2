/*
 * Fills an enemy stat panel from a BattleEnemy and shows it, and deleteView hides it. The first
 * text lists only the nonzero defense, damage-taken and dodge stats, one per line. The second text
 * always shows the three resistance values.
 */
using TMPro;
using UnityEngine;

public class EnemyStatView : MonoBehaviour
{
    public TextMeshProUGUI Name;
    public TextMeshProUGUI Stat1;
    public TextMeshProUGUI Stat2;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void ViewUpdate(BattleEnemy enemy)
    {
        Stat1.text = string.Empty;
        if (enemy.GetStat.def != 0)
        {
            Stat1.text += string.Format(I2.Loc.ScriptLocalization.System_StatDesc.def, enemy.GetStat.def);
        }
        if (enemy.GetStat.DMGTaken != 0)
        {
            // A newline goes only between entries, so the text has no leading or trailing blank
            // line; for example, def 0, DMGTaken 10 and dod 5 give two lines.
            if (Stat1.text != string.Empty)
            {
                Stat1.text += "\n";
            }
            // DMGTaken and dod are passed as int, while def is passed as is.
            Stat1.text += string.Format(I2.Loc.ScriptLocalization.System_StatDesc.DMGTaken, (int)enemy.GetStat.DMGTaken);
        }
        if (enemy.GetStat.dod != 0)
        {
            if (Stat1.text != string.Empty)
            {
                Stat1.text += "\n";
            }
            Stat1.text += string.Format(I2.Loc.ScriptLocalization.System_StatDesc.dod, (int)enemy.GetStat.dod);
        }
        Stat2.text = string.Format(I2.Loc.ScriptLocalization.UI_CharInfo.Resist_Debuff, enemy.GetStat.RES_DEBUFF)
            + "\n" + string.Format(I2.Loc.ScriptLocalization.UI_CharInfo.Resist_CC, enemy.GetStat.RES_CC)
            + "\n" + string.Format(I2.Loc.ScriptLocalization.UI_CharInfo.Resist_DOT, enemy.GetStat.RES_DOT);
        Name.text = enemy.Info.Name;
        gameObject.SetActive(true);
    }
    public void deleteView()
    {
        gameObject.SetActive(false);
    }
}
