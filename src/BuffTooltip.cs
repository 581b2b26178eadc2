/*
 * Fills a buff tooltip panel from a Buff. It picks a glow colour and background icon from the
 * debuff flag and buff tag, shows the longest remaining stack time unless time does not apply, and
 * writes the description. It can also list kill-reward items. If the buff's caution flag is set,
 * it starts a one-shot timer that may close the tooltip.
 */
using System.Collections;
using System.Collections.Generic;
using GameDataEditor;
using I2.Loc;
using UnityEngine;
using UnityEngine.UI;

public class BuffTooltip : MonoBehaviour
{
    public Image GlowLine, BackgroundIcon;
    public GameObject Time;
    public TMPro.TextMeshProUGUI TimeNum;
    public TMPro.TextMeshProUGUI Desc;
    public Sprite Debuff_1;
    public Sprite Debuff_2;
    public InventoryManager ItemView;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        
    }

    IEnumerator CautionTimer()
    {
        // Realtime wait ignores Time.timeScale, so the tooltip still closes while the game is
        // paused.
        yield return new WaitForSecondsRealtime(3);
        // Another tooltip may have replaced this one within the three seconds; only close the
        // shared tooltip if it is still this panel.
        if (ToolTipWindow.ToolTip == gameObject)
        {
            ToolTipWindow.ToolTipDestroy();
        }
    }

    public void Input(Buff buff, int viewtarget = 0, List<ItemBase> Items = null)
    {
        if(buff.BuffData.Debuff)
        {
            GlowLine.color = Misc.HexColor("FF4E4E");

            if(buff.BuffData.BuffTag.Key == GDEItemKeys.BuffTag_CrowdControl)
            {
                GlowLine.color = Misc.HexColor("FFC502");
                BackgroundIcon.gameObject.SetActive(true);
                BackgroundIcon.sprite = Debuff_1;
                BackgroundIcon.color = GlowLine.color;
            }
            else if (buff.BuffData.BuffTag.Key == GDEItemKeys.BuffTag_DOT)
            {
                GlowLine.color = Misc.HexColor("C78AFF");
                // The sprite is not changed here, so it keeps whichever sprite the icon already
                // holds.
                BackgroundIcon.gameObject.SetActive(true);              
            }
            else if (buff.BuffData.BuffTag.Key == GDEItemKeys.BuffTag_Debuff)
            {
                BackgroundIcon.gameObject.SetActive(true);
                BackgroundIcon.sprite = Debuff_2;
            }
            else
                BackgroundIcon.gameObject.SetActive(false);

            // Every debuff branch ends with the icon tinted in the glow colour at 20% alpha, e.g.
            // DOT gives C78AFF at alpha 0.2.
            BackgroundIcon.color = new Color(GlowLine.color.r, GlowLine.color.g, GlowLine.color.b, 0.2f);
        }
        else
        {
            GlowLine.color = Misc.HexColor("5BFB38");
            BackgroundIcon.gameObject.SetActive(false);
        }

        if(buff.TimeUseless)
        {
            Time.SetActive(false);
            TimeNum.gameObject.SetActive(false);
        }
        else
        {
            //스택버프도 툴팁에서는 각 스택중 가장 남은시간이 긴 걸 보여줌.
            int temp_int = 0;
            // Starting at 0 means an empty StackInfo shows 0; stacks of 2, 5 and 3 show 5.
            foreach (StackBuff x in buff.StackInfo)
            {
                if (temp_int <= x.RemainTime)
                {
                    temp_int = x.RemainTime;
                }
            }
            TimeNum.text = temp_int.ToString();
        }      

        Desc.text = Buff.BuffDes(buff, viewtarget);

        if(buff.CautionView)
        {
            StartCoroutine(CautionTimer());

            // Clearing the flag keeps later Input calls from starting the timer again.
            buff.CautionView = false;
        }

        // KillReward
        if (Items != null && Items.Count > 0)
        {
            Desc.text += SkillToolTip.ColorChange("BAB6EC", "\n" + ScriptLocalization.UI_Tooltip.KillReward);
            ItemView.CreateInven(Items);
            // Each reward slot's Image is disabled, one per created inventory item, which assumes
            // Align has at least that many children.
            for (int i = 0; i < ItemView.InventoryItems.Count; i++)
            {
                ItemView.Align.transform.GetChild(i).GetComponent<Image>().enabled = false;
            }

            ItemView.gameObject.SetActive(true);
        }
    }
}
