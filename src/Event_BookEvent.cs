/*
 * Book field object window offering one paid use: for 1000 gold the player picks one of up to
 * three Lucy skills that are not in LucySkillList_Legendary. The pick is added to the saved Lucy
 * skill list before the window closes. FixedUpdate disables the use button while gold is below
 * 1000.
 */
using DarkTonic.MasterAudio;
using GameDataEditor;
using I2.Loc;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Event_BookEvent : MonoBehaviour
{

    public SelectButtons ButtonsUI;
    public EventObject Eventobj;
    Event_Book Main;

    void Start()
    {

    }

    void Update()
    {

    }

    public void Init(EventObject Evo, Event_Book MainEn)
    {
        Main = MainEn;
        Eventobj = Evo;
        List<ButtonData> ButtonList = new List<ButtonData>();
        ButtonData Button1 = new ButtonData();
        Button1.Text = ScriptLocalization.UI_Field_Object_Book.Use + " (1000 " + ScriptLocalization.System.Gold + ")";
        Button1.NoDelete = true;
        Button1.call = delegate () { Effect(); };
        ButtonData Button2 = new ButtonData();
        Button2.Text = ScriptLocalization.UI_Field_Object.Leave;
        Button2.call = delegate () { ESC(); };
        ButtonList.Add(Button1);
        ButtonList.Add(Button2);
        ButtonsUI.Init(ButtonList);
    }
    public void ESC()
    {
        Eventobj.ReturnMap();
        Destroy(this.gameObject);
    }
    public void FixedUpdate()
    {
        if (PlayData.Gold < 1000)
        {
            ButtonsUI.Buttons[0].mybtn.interactable = false;
        }
        else
        {
            ButtonsUI.Buttons[0].mybtn.interactable = true;
        }
    }

    public void Effect()
    {
        Eventobj.Useless();
        Eventobj.ChainUse();
        List<Skill> LucySkill = new List<Skill>();
        List<GDESkillData> SkillList = new List<GDESkillData>();
        foreach (GDESkillData Skilldata in PlayData.ALLSKILLLIST)
        {
            // A skill qualifies only if its category is the Lucy category, its User is "Lucy",
            // SaveManager reports it unlocked, and its key is absent from the legendary list; e.g.
            // an unlocked Lucy skill already in that list is left out.
            if (Skilldata.Category.Key == GDEItemKeys.SkillCategory_LucySkill && Skilldata.User == "Lucy" &&
              SaveManager.IsUnlock(Skilldata) && PlayData.TSavedata.LucySkillList_Legendary.Find(a => a == Skilldata.Key) == null)
            {
                SkillList.Add(Skilldata);
            }
        }
        // Each pick is removed from the pool so the three offers are distinct; fewer are offered
        // when the pool holds less than three skills.
        for (int i = 0; i < 3 && SkillList.Count > 0; i++)
        {
            GDESkillData Skill_data = SkillList.Random();
            SkillList.Remove(Skill_data);
            LucySkill.Add(Skill.TempSkill(Skill_data.Key, PlayData.TempBattleTeam.DummyChar, PlayData.TempBattleTeam).CloneSkill());
        }
        // SkillAdd is handed to the selection list as its click callback.
        SkillButton.SkillClickDel skilldel = new SkillButton.SkillClickDel(SkillAdd);
        SelectSkillList.NewSelectSkillList(false, ScriptLocalization.UI_Field_Object_Oblivi.LucySkillSelect, LucySkill, skilldel, true, true);
        // Gold is taken as soon as the list is shown, not when a skill is chosen.
        PlayData.Gold -= 1000;
    }

    public void SkillAdd(SkillButton Mybutton)
    {
        // The skill's KeyID is what gets saved; ESC then returns to the map and destroys the
        // window.
        PlayData.TSavedata.LucySkills.Add(Mybutton.Myskill.MySkill.KeyID);
        ESC();
    }
}
