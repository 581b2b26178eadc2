/*
 * Window for the greed field object, which only accepts bread. Each press consumes one bread and
 * first rolls a fail chance that pays a gold item. Otherwise it draws one of eight weighted
 * rewards, and some of these raise the object's destroy chance. After paying out it rolls for
 * destruction and then raises the chance, and the first use also raises the fail chance. Once
 * Greed.Destroyed is set, the button is locked and relabeled.
 */
using GameDataEditor;
using I2.Loc;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class GreedEventWindow : InventoryManager
{
    public SelectButtons ButtonsUI;
    public EventObject Eventobj;
    Greed Main;
    public Button InputBtn;
    public TextMeshProUGUI InputText;
    public void Init(EventObject Evo, Greed MainGreed)
    {
        List<ItemBase> ihl = new List<ItemBase>();
        ihl.Add(null);
        CreateInven(ihl);
        Main = MainGreed;

        Eventobj = Evo;
        List<ButtonData> ButtonList = new List<ButtonData>();
        ButtonData Button1 = new ButtonData();
        Button1.Text = ScriptLocalization.UI_Field_Object_Greed.PutItem;
        Button1.NoDelete = true;
        Button1.call = delegate () { B1Fuc(); };
        ButtonData Button2 = new ButtonData();
        Button2.Text = ScriptLocalization.UI_Field_Object.Leave;
        Button2.call = delegate () { ESC(); };
        ButtonList.Add(Button1);
        ButtonList.Add(Button2);
        FieldSystem.instance.ShareAllyWindowEquipOn();
        ButtonsUI.Init(ButtonList);
    }
    public void ESC()
    {
        Eventobj.ReturnMap();
        if (InventoryItems[0] != null && !ToInventoryBool())
        {
            Reward(InventoryItems);
        }
        FieldSystem.instance.ShareAllyWindowOff();
        Destroy(this.gameObject);
    }

    private void FixedUpdate()
    {
        // The button follows whether FindItem sees any bread, so the destroyed check below must
        // come after it to override it.
        if (FindItem(GDEItemKeys.Item_Consume_Bread) == 0)
        {
            ButtonsUI.Buttons[0].mybtn.interactable = false;
            ButtonsUI.Buttons[0].Text.color = Color.gray;
            InputBtn.interactable = false;
        }
        else
        {
            ButtonsUI.Buttons[0].mybtn.interactable = true;
            ButtonsUI.Buttons[0].Text.color = Color.white;
            InputBtn.interactable = true;
        }

        if (ButtonsUI.Buttons[0] != null && Main.Destroyed)
        {
            ButtonsUI.Buttons[0].mybtn.interactable = false;
            ButtonsUI.Buttons[0].Text.color = Color.gray;
            ButtonsUI.Buttons[0].Text.text = ScriptLocalization.UI_Field_Object_Greed.Destroyed;
                InputBtn.interactable = false;
            InputText.text = ScriptLocalization.UI_Field_Object_Greed.Destroyed;
        }
    }

    /// <summary>
    /// Any item other than bread is refused before the base add runs.
    /// </summary>
    public override bool AddNewItem(ItemBase Item)
    {
        if (Item.itemkey != GDEItemKeys.Item_Consume_Bread)
        {
            return false;
        }
        return base.AddNewItem(Item);
    }

    public void B1Fuc()
    {
        FieldSystem.instance.Cancel();
        DelItem(GDEItemKeys.Item_Consume_Bread, 1);
        List<ItemBase> ihck = new List<ItemBase>();
        // Fail starts at 10 and becomes 25 after the first press; a failed roll pays one gold item
        // and leaves the destroy chance as it was.
        if (Misc.RandomPer(100, Main.Fail))
        {
            ihck.Add(ItemBase.GetItem(GDEItemKeys.Item_Misc_Gold));
            Reward(ihck);
            return;
        }
        // These are the weights for cases 0 to 7 in order, summing to 84; e.g. gold (16) and
        // potion plus scroll (16) are the two heaviest outcomes.
        List<int> Rand = new List<int>();
        Rand.Add(10);
        Rand.Add(16);
        Rand.Add(7);
        Rand.Add(12);
        Rand.Add(8);
        Rand.Add(7);
        Rand.Add(8);
        Rand.Add(16);
        bool JouDungChi = true;
        switch (Misc.RandomListPer(Rand))
        {
            case 0:
                // The int overload of Range excludes its max, so this gives one soul; Range(1, 1)
                // below likewise gives one bread.
                ihck.Add(ItemBase.GetItem(GDEItemKeys.Item_Misc_Soul, Random.Range(1, 2)));
                Main.DestroyPer += 10;
                break;
            case 1:
                ihck.Add(ItemBase.GetItem(GDEItemKeys.Item_Misc_Gold, Random.Range(300, 500)));
                break;
            case 2:
                ihck.Add(ItemBase.GetItem(GDEItemKeys.Item_Consume_Bread, Random.Range(1, 1)));
                break;
            case 3:
                ihck.Add(ItemBase.GetItem(GDEItemKeys.Item_Potions_Potion_heal, 1));
                break;
            case 4:
                Reward(GDEItemKeys.Reward_Ancient_Chest3);
                // These two cases grant rewards directly by key, so clearing JouDungChi keeps the
                // empty ihck list from being rewarded as well.
                JouDungChi = false;
                Main.DestroyPer += 25;
                break;
            case 5:
                Reward(GDEItemKeys.Reward_GetArkPart);
                JouDungChi = false;
                // An ark part sets the destroy chance straight to 100 ahead of the roll below.
                Main.DestroyPer = 100;
                break;
            case 6:
                ihck.Add(ItemBase.GetItem(new GDESkillData(PlayData.LucyRandomSkill())));
                Main.DestroyPer += 25;
                break;
            case 7:
                ihck.AddRange(RewardKey(GDEItemKeys.Reward_R_GetPotion, false, false));
                ihck.AddRange(RewardKey(GDEItemKeys.Reward_R_GetScroll, false, false));
                break;
        }
        if (JouDungChi)
        {
            Reward(ihck);
        }
        // The roll sees the reward's increase but not the +5 and first-use +20 that follow; e.g.
        // from 0, a soul result rolls at 10 and leaves 35 for the next press.
        if (Misc.RandomPer(100, Main.DestroyPer))
        {
            Main.Destroyed = true;
            Eventobj.Useless();
        }
        Main.DestroyPer += 5;
        if (!Main.First)
        {
            Main.Fail = 25;
            Main.DestroyPer += 20;
            Main.First = true;
        }
    }
}
