/*
 * Hooks debug keys and builds catalogue views of game data. Update reacts to function keys by
 * changing save flags, the journal count and time scale. ItemCheck and SkillCheck each read every
 * key of their GameDataEditor schemas, build items or skills from them against dummy characters,
 * and hand the ordered list to an inventory window or a skill selection list. SkillCheck refills
 * the static allskill cache that SkilAdd reads, so SkilAdd only finds skills after SkillCheck has
 * run.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DebugScript : MonoBehaviour
{
    /// <summary>
    /// Dialogue opened by F11; inside this class the name Debug refers to this field rather than
    /// UnityEngine.Debug.
    /// </summary>
    public Dialogue Debug;

    /// <summary>
    /// Static cache of every non-empty skill record, cleared and refilled by SkillCheck and read by
    /// SkilAdd; shared by all instances.
    /// </summary>
    public static List<GameDataEditor.GDESkillData> allskill = new List<GameDataEditor.GDESkillData>();

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.F11))
        {
            Debug.Activate();
            // F11 also sets the saved journal count to a fixed 5.
            SaveManager.NowData.Journals = 5;
        }
        if (Input.GetKeyDown(KeyCode.F10))
        {
            // F10 sets four tutorial flags, indices 12, 11, 10 and 3, back to false.
            SaveManager.NowData.TutorialFlags[12] = false;
            SaveManager.NowData.TutorialFlags[11] = false;
            SaveManager.NowData.TutorialFlags[10] = false;
            SaveManager.NowData.TutorialFlags[3] = false;
        }
        if (Input.GetKeyDown(KeyCode.F8))
        {
            // F8 runs the game at double speed and F7 restores normal speed.
            Time.timeScale = 2.0f;
        }
        if (Input.GetKeyDown(KeyCode.F7))
        {
            Time.timeScale = 1.0f;
        }
        if (Input.GetKeyDown(KeyCode.F7))
        {
            while (false)
            {
            }
        }
    }

    public void ItemCheck()
    {
        List<ItemBase> items = new List<ItemBase>();

        // The window is created before any items are built; CreateInven fills it at the end.
        var obj = UIManager.InstantiateActive(UIManager.inst.AllItemViewUI).GetComponent<InventoryManager>();

        List<string> activeItemKeys = new List<string>();
        // Each schema's keys go into their own list so the final order follows schema: active,
        // consume, equip, misc, passive, potions, scroll.
        GameDataEditor.GDEDataManager.GetAllDataKeysBySchema(GameDataEditor.GDESchemaKeys.Item_Active, out activeItemKeys);
        List<string> consumeItemKeys = new List<string>();
        GameDataEditor.GDEDataManager.GetAllDataKeysBySchema(GameDataEditor.GDESchemaKeys.Item_Consume, out consumeItemKeys);
        List<string> equipItemKeys = new List<string>();
        GameDataEditor.GDEDataManager.GetAllDataKeysBySchema(GameDataEditor.GDESchemaKeys.Item_Equip, out equipItemKeys);
        List<string> miscItemKeys = new List<string>();
        GameDataEditor.GDEDataManager.GetAllDataKeysBySchema(GameDataEditor.GDESchemaKeys.Item_Misc, out miscItemKeys);
        List<string> passiveItemKeys = new List<string>();
        GameDataEditor.GDEDataManager.GetAllDataKeysBySchema(GameDataEditor.GDESchemaKeys.Item_Passive, out passiveItemKeys);
        List<string> potionItemKeys = new List<string>();
        GameDataEditor.GDEDataManager.GetAllDataKeysBySchema(GameDataEditor.GDESchemaKeys.Item_Potions, out potionItemKeys);
        List<string> scrollItemKeys = new List<string>();
        GameDataEditor.GDEDataManager.GetAllDataKeysBySchema(GameDataEditor.GDESchemaKeys.Item_Scroll, out scrollItemKeys);

        foreach (var key in activeItemKeys)
        {
            items.Add(ItemBase.GetItem(key));
        }
        foreach (var key in consumeItemKeys)
        {
            items.Add(ItemBase.GetItem(key));
        }

        List<ItemBase> equip = new List<ItemBase>();
        foreach (var key in equipItemKeys)
        {
            equip.Add(ItemBase.GetItem(key));
        }

        // Only equipment is sorted, ascending by ItemClassNum through ClassComparer; List.Sort is
        // not stable, so items with equal class numbers may come out in any order.
        equip.Sort(new ClassComparer());
        items.AddRange(equip);
        
        foreach (var key in miscItemKeys)
        {
            items.Add(ItemBase.GetItem(key));
        }
        foreach (var key in passiveItemKeys)
        {
            items.Add(ItemBase.GetItem(key));
        }
        foreach (var key in potionItemKeys)
        {
            items.Add(ItemBase.GetItem(key));
        }
        foreach (var key in scrollItemKeys)
        {
            items.Add(ItemBase.GetItem(key));
        }

        for(int a = 0; a < items.Count; a++)
        {
            if (items[a].GetOff||items[a] is Item_Skill)
            {
                // Removing at a and stepping a back keeps the next item, which slides into slot a,
                // from being skipped.
                items.RemoveAt(a);
                a--;
                continue;
            }

            if(items[a] is Item_Potions)
            {
                (items[a] as Item_Potions).Debug = true;
            }
            if(items[a] is Item_Scroll)
            {
                (items[a] as Item_Scroll).Debug = true;
            }
        }
        // These two skill items are added after the filter loop, so its GetOff and Item_Skill
        // removal never applies to them.
        items.Add(ItemBase.GetItem(new GameDataEditor.GDESkillData(GameDataEditor.GDEItemKeys.Skill_S_Public_0)));
        items.Add(ItemBase.GetItem(new GameDataEditor.GDESkillData(GameDataEditor.GDEItemKeys.Skill_S_Lucy_0)));

        obj.CreateInven(items);
    }
    public void BuffCheck()
    {
        UIManager.InstantiateActive(UIManager.inst.AllBuffViewUI);
    }
    public static void SkilAdd(ref List<Skill> Tempskill, string Name)
    {
        // A fresh temporary character named Name acts as the owner of every skill created here.
        BattleAlly dummy = PlayData.TempBattleChar(new GameDataEditor.GDECharacterData(Name));

        // Only skills whose User equals Name exactly are taken, in allskill order; an empty cache
        // adds nothing.
        foreach (var gskil in allskill)
        {
            if (gskil.User == Name)
            {
                // The live battle's ally team is used when a battle exists, otherwise the
                // temporary team from PlayData.
                if (BattleSystem.instance != null)
                {
                    Tempskill.Add(Skill.TempSkill(gskil.Key, dummy, BattleSystem.instance.AllyTeam).CloneSkill(false, null));
                }
                else
                {
                    Tempskill.Add(Skill.TempSkill(gskil.Key, dummy, PlayData.TempBattleTeam).CloneSkill(false, null));
                }
            }
        }
    }
    public void DebugSkillCheck()
    {
        // SkillCheck runs on each call, so the cache is rebuilt every time the preview opens.
        SelectSkillList.NewSelectSkillList(true, I2.Loc.ScriptLocalization.System_SkillSelect.SkillPreView, SkillCheck(), null, true, true);
    }

    public static List<Skill> SkillCheck()
    {
        List<string> skillKeys = new List<string>();
        GameDataEditor.GDEDataManager.GetAllDataKeysBySchema(GameDataEditor.GDESchemaKeys.Skill, out skillKeys);
        // Clearing first keeps repeated calls from adding duplicate records.
        allskill.Clear();

        List<string> dummyList = new List<string>();
        dummyList.AddRange(skillKeys);
        foreach (var dummyKey in dummyList)
        {
            // Empty keys are skipped, and KeyID is copied from Key for each record cached.
            if (dummyKey != string.Empty)
            {
                var gskill = new GameDataEditor.GDESkillData(dummyKey);
                gskill.KeyID = gskill.Key;
                allskill.Add(gskill);
            }
        }

        List<Skill> Tempskill = new List<Skill>();

        // Lucy-category skills come first. Those used by LucyDraw or LucyDraw3 are appended, while
        // any other Lucy skill is inserted at index 0, so the rest end up in reverse order ahead
        // of them: Lucy skills A, B and a LucyDraw skill D give [B, A, D].
        foreach (var skill in allskill)
        {
            if (skill.Category != null)
            {
                if (skill.Category.Key == GameDataEditor.GDEItemKeys.SkillCategory_LucySkill && skill.User == "LucyDraw")
                {
                    Tempskill.Add(Skill.TempSkill(skill.Key, PlayData.TempBattleTeam.DummyCharAlly, PlayData.TempBattleTeam).CloneSkill(false, null));
                }
                else if (skill.Category.Key == GameDataEditor.GDEItemKeys.SkillCategory_LucySkill && skill.User == "LucyDraw3")
                {
                    Tempskill.Add(Skill.TempSkill(skill.Key, PlayData.TempBattleTeam.DummyCharAlly, PlayData.TempBattleTeam).CloneSkill(false, null));
                }
                else if (skill.Category.Key == GameDataEditor.GDEItemKeys.SkillCategory_LucySkill)
                {
                    Tempskill.Insert(0, Skill.TempSkill(skill.Key, PlayData.TempBattleTeam.DummyCharAlly, PlayData.TempBattleTeam).CloneSkill(false, null));
                }
            }
        }


        BattleAlly dummy = PlayData.TempBattleChar(new GameDataEditor.GDECharacterData("Azar"));

        // Character skills follow in this fixed order of names, each group in allskill order.
        SkilAdd(ref Tempskill, "Control");
        SkilAdd(ref Tempskill, "Queen");
        SkilAdd(ref Tempskill, "TW_Red");
        SkilAdd(ref Tempskill, "TW_Blue");
        SkilAdd(ref Tempskill, "Hein");
        SkilAdd(ref Tempskill, "Joey");
        SkilAdd(ref Tempskill, "Sizz");
        SkilAdd(ref Tempskill, "Trisha");
        SkilAdd(ref Tempskill, "MissChain");
        SkilAdd(ref Tempskill, "Azar");
        SkilAdd(ref Tempskill, "Lian");
        SkilAdd(ref Tempskill, "Phoenix");
        SkilAdd(ref Tempskill, "Priest");
        SkilAdd(ref Tempskill, "Prime");
        SkilAdd(ref Tempskill, "ShadowPriest");
        SkilAdd(ref Tempskill, "SilverStein");
        SkilAdd(ref Tempskill, "Mement");
        
        // Default-category skills and then public-category skills close the list, each owned by
        // the Azar dummy created above.
        foreach (var skill in allskill)
        {
            if (skill.Category.Key == GameDataEditor.GDEItemKeys.SkillCategory_DefultSkill)
            {
                Tempskill.Add(Skill.TempSkill(skill.Key, dummy, PlayData.TempBattleTeam).CloneSkill(false, null));
            }
        }

        foreach (var skill in allskill)
        {
            if (skill.Category.Key == GameDataEditor.GDEItemKeys.SkillCategory_PublicSkill)
            {
                Tempskill.Add(Skill.TempSkill(skill.Key, dummy, PlayData.TempBattleTeam).CloneSkill(false, null));
            }
        }

        return Tempskill;
    }
    /// <summary>
    /// Compares by ItemClassNum alone; ItemCheck uses it to order the equipment.
    /// </summary>
    class ClassComparer : IComparer<ItemBase>
    {
        /// <summary>
        /// Returns -1 when x has a lower ItemClassNum, 1 when higher, otherwise 0.
        /// </summary>
        public int Compare(ItemBase x, ItemBase y)
        {
            if (x.ItemClassNum < y.ItemClassNum)
            {
                return -1;
            }
            if (x.ItemClassNum > y.ItemClassNum)
            {
                return 1;
            }
            return 0;
        }
    }
}
