/*
 * Runs a prayer window where the player makes an ally forget one skill and then picks a
 * replacement from a random offer. The first use is free and each later use costs 1000 gold. Init
 * builds the Use and Leave buttons, and FixedUpdate refreshes their labels and availability from
 * Main.First and the gold total. Effect opens the forget list with Del as its callback. Del
 * charges, removes the skill, builds the offer and opens a second list that calls SkillAdd.
 */
using DarkTonic.MasterAudio;
using Doozy.Engine.UI;
using GameDataEditor;
using I2.Loc;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class ArchAngelEvent : MonoBehaviour
{
    public SelectButtons ButtonsUI;
    public EventObject Eventobj;
    private ArchAngel Main;
    public Button PrayBtn;
    public TextMeshProUGUI PrayText;
    public TextMeshProUGUI FirstUseText;
    public TextMeshProUGUI GoldText;
    public void Init(EventObject Evo,ArchAngel MainEn)
    {
        Main = MainEn;
        Eventobj = Evo;
        List<ButtonData> list = new List<ButtonData>();
        ButtonData Confirm = new ButtonData();
        
        Confirm.Text = ScriptLocalization.UI_Field_Object_ArchAngle.Use;
        Confirm.NoDelete = true;
        Confirm.call += () => { Effect(); };
        
        ButtonData Leave = new ButtonData();
        Leave.Text = ScriptLocalization.UI_Field_Object.Leave;
        Leave.call += () => { ESC(); };

        list.Add(Confirm);
        list.Add(Leave);
        ButtonsUI.Init(list);
        
    }

    public void FixedUpdate()
    {
        if (Main.First)
        {
            ButtonsUI.Buttons[0].Text.text = ScriptLocalization.UI_Field_Object_ArchAngle.Use + " (1000 "+ScriptLocalization.System.Gold+")";
            PrayText.text = ScriptLocalization.UI_Field_Object_ArchAngle.Use;
            GoldText.text = "1000";
            FirstUseText.gameObject.SetActive(false);
            PrayText.alignment = TextAlignmentOptions.Center;
        }
        else
        {
            FirstUseText.gameObject.SetActive(true);
            PrayText.alignment = TextAlignmentOptions.Left;
            PrayBtn.interactable = true;
            ButtonsUI.Buttons[0].Text.text = ScriptLocalization.UI_Field_Object_ArchAngle.Use + " (" + ScriptLocalization.UI_Field_Object_Enchant.Sale + ")";
        }

        // Only paid uses check gold. The free first use stays enabled even with 0 gold.
        if (Main.First && PlayData.Gold < 1000)
        {
            ButtonsUI.Buttons[0].mybtn.interactable = false;
            PrayBtn.interactable = false;
        }
        else 
        {
            ButtonsUI.Buttons[0].mybtn.interactable = true;
            PrayBtn.interactable = true;
        }
    }
    public void Effect()
    {
        List<Skill> all = new List<Skill>();
        foreach (BattleAlly listall in PlayData.Battleallys)
        {
            foreach (Skill skillname in listall.Skills)
            {
                // Public and default category skills, and skills whose User is "Phoenix", cannot
                // be forgotten here.
                if(skillname.MySkill.Category.Key != GDEItemKeys.SkillCategory_PublicSkill && skillname.MySkill.Category.Key != GDEItemKeys.SkillCategory_DefultSkill && skillname.MySkill.User != "Phoenix")
                {
                    all.Add(skillname);
                }
            }
        }
        if(all.Count != 0)
            SelectSkillList.NewSelectSkillList(true, ScriptLocalization.UI_Field_Object_Vending.SelectFogetSkill, all, Del,true,true);
        else
        {
            // Converts the player's screen position to screen-centre coordinates and lifts it 100
            // units. For example, on a 1920x1080 screen a player at (960, 540) gives (0, 100).
            Vector2 temp2 = FieldSystem.instance.MainCamera.WorldToScreenPoint(FieldSystem.instance.Player.transform.position);
            temp2.x -= Screen.width / 2;
            temp2.y -= Screen.height / 2;
            temp2.y += 100;
            EffectView.SimpleTextout(temp2, ScriptLocalization.UI_Field_Object_Vending.ChangeImpos);
        }
    }
    public void AfterFirstEffect()
    {
        FirstUseText.gameObject.SetActive(false);
        PrayText.alignment = TextAlignmentOptions.Center;
        PrayBtn.interactable = false;
    }
    public void Del(SkillButton Mybutton)
    {
        // The gold check happens only in FixedUpdate, so Del charges without checking the balance
        // again. The first call is free and only sets First.
        Eventobj.ChainUse();
        if (Main.First)
        {
            PlayData.Gold -= 1000;
        }
        else
        {
            Main.First = true;
        }
        // Removes just the first skill whose KeyID matches, so a duplicate copy of that skill
        // stays.
        for(int i = 0; i < Mybutton.Myskill.Master.Info.Skills.Count; i++)
        {
            if (Mybutton.Myskill.Master.Info.Skills[i].KeyID == Mybutton.Myskill.MySkill.KeyID)
            {
                Mybutton.Myskill.Master.Info.Skills.RemoveAt(i);
                break;
            }
        }
        List<Skill> All = new List<Skill>();
        List<GameDataEditor.GDESkillData> temp = new List<GameDataEditor.GDESkillData>();
        foreach(GameDataEditor.GDESkillData AllSkillName in PlayData.ALLSKILLLIST)
        {
            // Pool of the forgetting ally's own skills, excluding the one just removed.
            if(AllSkillName.User == Mybutton.Myskill.Master.Info.KeyData && Mybutton.Myskill.MySkill.KeyID != AllSkillName.Key)
            {
                temp.Add(AllSkillName);
            }
        }
        List<List<GameDataEditor.GDESkillData>> Getall = new List<List<GameDataEditor.GDESkillData>>();

        // Getall stays index-aligned with the party list. The forgetting ally gets an empty entry,
        // which the later loop skips.
        for (int i = 0; i < PlayData.TSavedata.Party.Count; i++)
        {
            Getall.Add(new List<GameDataEditor.GDESkillData>());
            if(PlayData.TSavedata.Party[i].KeyData != Mybutton.Myskill.Master.Info.KeyData)
            {
                foreach (GameDataEditor.GDESkillData AllSkillName in PlayData.ALLSKILLLIST)
                {
                    if (AllSkillName.User == PlayData.TSavedata.Party[i].KeyData && Mybutton.Myskill.MySkill.KeyID != AllSkillName.Key)
                    {
                        Getall[i].Add(AllSkillName);
                    }
                }
            }
        }
        // Draws four distinct own skills, since each draw is removed from the pool. Each one is
        // marked as seen in the skill preview unlock list.
        for(int i = 0; i < 4; i++)
        {
            GameDataEditor.GDESkillData temp2 = temp.Random();
            temp.Remove(temp2);
            All.Add(Skill.TempSkill(temp2.Key, Mybutton.Myskill.Master,PlayData.TempBattleTeam).CloneSkill(false));
            if(!SaveManager.IsUnlock(temp2.Key,SaveManager.NowData.unlockList.SkillPreView))
            {
                SaveManager.NowData.unlockList.SkillPreView.Add(temp2.Key);
            }
        }
        // Adds two skills from each other party member, built with the forgetting ally as Master.
        // With a party of four, the offer holds 4 + 3 × 2 = 10 skills.
        for (int i = 0; i < PlayData.TSavedata.Party.Count; i++)
        {
            if (PlayData.TSavedata.Party[i].KeyData != Mybutton.Myskill.Master.Info.KeyData)
            {
                for (int j = 0; j < 2; j++)
                {
                    GameDataEditor.GDESkillData temp2 = Getall[i].Random();
                    Getall[i].Remove(temp2);
                    All.Add(Skill.TempSkill(temp2.Key, Mybutton.Myskill.Master,PlayData.TempBattleTeam).CloneSkill(false));
                    if (!SaveManager.IsUnlock(temp2.Key, SaveManager.NowData.unlockList.SkillPreView))
                    {
                        SaveManager.NowData.unlockList.SkillPreView.Add(temp2.Key);
                    }
                }
            }
        }

        SelectSkillList.NewSelectSkillList(false,ScriptLocalization.System_Item.SkillAdd,All, SkillAdd, true, true);


    }
    /// <summary>
    /// Appends the picked skill's data to the same ally that forgot a skill in Del.
    /// </summary>
    public void SkillAdd(SkillButton Mybutton)
    {
        Mybutton.Myskill.Master.Info.Skills.Add(Mybutton.Myskill.MySkill);
    }
    public void ESC()
    {
        Eventobj.ReturnMap();
        Destroy(gameObject);
    }
}
