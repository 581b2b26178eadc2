using System.Linq;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.Host;
using UnityEngine.UI;

namespace PlayerHost.Prefabs
{
    /// <summary>
    /// Inventory and party sheet: the item icon and slot of every inventory grid, the reward window, the party sheet
    /// (CharStatV3) with its character windows, the soul upgrade window, the passive unlock notice and the skill
    /// context menu. The Field scene's interface takes the windows by reference (UIManager.CharstatUI, RewardUI, ...);
    /// those are registered here under "Field/..." and taken with Resources.Load.
    /// </summary>
    public static class Items
    {
        public static void Register()
        {
            // The icon of one item: its picture and its stack count.
            EngineLoop.RegisterPrefab("Prefebs/SmallUI/Item", go =>
            {
                ItemObject item = go.AddComponent<ItemObject>();
                item.Icon = Scenes.Child(go, "Icon").AddComponent<Image>();
                item.StackText = Scenes.Child(go, "StackText").AddComponent<Text>();
            });
            EngineLoop.RegisterPrefab("Prefebs/SmallUI/InventorySlot", go =>
            {
                go.AddComponent<Image>();
                go.AddComponent<ItemSlot>();
            });
            // A window of items to take: E, Space or a click on GetAll moves what fits into the party inventory.
            EngineLoop.RegisterPrefab("Field/RewardUI", go =>
            {
                RewardInven reward = go.AddComponent<RewardInven>();
                // Lucy stands still while it is open.
                go.AddComponent<PlayerStop>();
                InventoryManager inven = go.AddComponent<InventoryManager>();
                reward.MyInven = inven;
                inven.Align = Scenes.Child(go, "Align");
                Scenes.OnClick(Scenes.Child(go, "GetAll"), inven, "ToInventory");
            });
            EngineLoop.RegisterPrefab("Field/PassiveUnlockUI", go =>
            {
                PassiveUnlock unlock = go.AddComponent<PassiveUnlock>();
                unlock.Name = Scenes.Child(go, "Name").AddComponent<TextMeshProUGUI>();
                unlock.Desc = Scenes.Child(go, "Desc").AddComponent<TextMeshProUGUI>();
                unlock.WindowRect = go.GetComponent<RectTransform>();
                go.AddComponent<ContentSizeFitter>();
                // The notice closes on a click.
                Scenes.OnClick(Scenes.Child(go, "Close"), unlock, "Delete");
            });
            // The text that rises over a member when an item works on it (the game data's GUI_EffectView).
            EngineLoop.RegisterPrefab("GameobjectDatas/GUI_EffectView_Gameobject", go =>
            {
                Menus.Place(go, "MainUICanvas");
                go.AddComponent<Animator>();
                go.AddComponent<EffectView>().Text2 = Scenes.Text(go, "Text2");
                Scenes.Child(go, "Text").AddComponent<UnityEngine.UI.Text>();
            });
            // The skill choice after a level up: one card a skill; the card picked is added.
            EngineLoop.RegisterPrefab("Field/SelectSkillList", go =>
            {
                SelectSkillList list = go.AddComponent<SelectSkillList>();
                list.Align = Scenes.Child(go, "Align");
                list.Skill = Resources.Load<GameObject>(Battle.SkillButton);
                list.Backbutton = Scenes.Child(go, "Back");
                list.Backbutton.AddComponent<Button>();
                list.HideButtonobj = Scenes.Child(go, "Hide");
                list.Text = Scenes.Text(go, "Text");
            });
            // A skill card of the sheet: its name.
            EngineLoop.RegisterPrefab("Field/SkillView", go =>
            {
                SkillButtonMain main = go.AddComponent<SkillButtonMain>();
                GameObject button = Scenes.Child(go, "SkillButton");
                main.Skillbutton = button.AddComponent<SkillButton>();
                main.Skillbutton.Name = Scenes.Child(button, "Name").AddComponent<TextMeshProUGUI>();
                main.Skillbutton.AutoDelete = Scenes.Child(Scenes.Child(button, "AutoDeleteBadge"), "Num").AddComponent<UnityEngine.UI.Text>();
                // A card taken off the sheet (made the basic skill, forgotten) leaves at the end of its animation.
                main.Skillbutton.MainAni = ClipEvents.End(button, "SkillButton_Waste", main, "Waste");
            });
            // The context menu of a skill: one button a choice.
            EngineLoop.RegisterPrefab("Field/SelectButton", go =>
            {
                SelectButtons menu = go.AddComponent<SelectButtons>();
                menu.ClickNoCancel = true;
                ClipEvents.End(go, "SelectButtonOff", menu, "SelfDestroy");
                menu.ButtonPrefab = Resources.Load<GameObject>("Field/SelectButton_Btn");
            });
            EngineLoop.RegisterPrefab("Field/SelectButton_Btn", go =>
            {
                SelectButton_Btn btn = go.AddComponent<SelectButton_Btn>();
                btn.mybtn = go.AddComponent<Button>();
                btn.Text = Scenes.Child(go, "Text").AddComponent<TextMeshProUGUI>();
            });
            // A member's equipment grid out of any scene (PlayData.CharEquips), for equipping from the inventory.
            EngineLoop.RegisterPrefab("Prefebs/CharEquipPreset", go =>
            {
                go.AddComponent<CharEquipInven>().Align = Scenes.Child(go, "Align");
            });
            // The scroll windows (identify, enchant, midas): the inventory and each member's equipment, where the
            // item picked takes the scroll (ITEM_USE). Their grids leave the items' own manager as it is.
            EngineLoop.RegisterPrefab("GameobjectDatas/GUI_ItemIdentify_Gameobject", go =>
            {
                UI_Identify w = go.AddComponent<UI_Identify>();
                w.Inven = ScrollGrid(go, "Inven", w);
                w.Equip = Enumerable.Range(0, 4).Select(i => ScrollGrid(go, "Equip" + i, w)).ToList();
                w.Text = Scenes.Text(go, "Text");
            });
            EngineLoop.RegisterPrefab("GameobjectDatas/GUI_ItemEnchant_Gameobject", go =>
            {
                UI_Enchant w = go.AddComponent<UI_Enchant>();
                w.Inven = ScrollGrid(go, "Inven", w);
                w.Equip = Enumerable.Range(0, 4).Select(i => ScrollGrid(go, "Equip" + i, w)).ToList();
                w.Text = Scenes.Text(go, "Text");
            });
            EngineLoop.RegisterPrefab("GameobjectDatas/GUI_ItemMidas_Gameobject", go =>
            {
                UI_Midas w = go.AddComponent<UI_Midas>();
                w.Inven = ScrollGrid(go, "Inven", w);
                w.Equip = Enumerable.Range(0, 4).Select(i => ScrollGrid(go, "Equip" + i, w)).ToList();
                w.Text = Scenes.Text(go, "Text");
            });
            // The three relic slots (PlayData.TSavedata.Passive_Itembase); a relic is dragged in from the inventory.
            EngineLoop.RegisterPrefab("Field/ArkPartUI", go =>
            {
                go.AddComponent<ArkPartsUI>();
                ArkPartsInven inven = go.AddComponent<ArkPartsInven>();
                inven.Align = Scenes.Child(go, "Align");
                inven.PassiveOnly = true;
            });
            EngineLoop.RegisterPrefab("Field/CharacterWindow", CharacterWindow);
            EngineLoop.RegisterPrefab("Field/AllyWindow", AllyWindow);
            EngineLoop.RegisterPrefab("Field/PartyUpgradeItem", go =>
            {
                PartyUpgradeItem item = go.AddComponent<PartyUpgradeItem>();
                item.UpgradeText = Scenes.Child(go, "UpgradeText").AddComponent<Text>();
                item.UpgradeCost = Scenes.Child(go, "UpgradeCost").AddComponent<Text>();
                item.UpgradeButton = Scenes.Child(go, "UpgradeButton");
                Scenes.OnClick(item.UpgradeButton, item, "Click");
            });
        }

        /// <summary>One member's window of the sheet: stats, equipment, skills, level up.</summary>
        static void CharacterWindow(GameObject go)
        {
            // Equipping from the inventory refreshes the grids so tagged.
            go.tag = "MainCharEquipInven";
            CharacterWindow w = go.AddComponent<CharacterWindow>();
            CharEquipInven equip = go.AddComponent<CharEquipInven>();
            w.EquipAlign = Scenes.Child(go, "Equip");
            equip.Align = w.EquipAlign;
            w.Illust = Scenes.Child(go, "Illust");
            w.SkillAlign = Scenes.Child(go, "Skills");
            w.SkillView = Resources.Load<GameObject>("Field/SkillView");
            w.Name = Scenes.Text(go, "Name");
            w.LV = Scenes.Text(go, "LV");
            w.HP = Scenes.Text(go, "HP");
            w.StatText = Scenes.Text(go, "Stat");
            w.ResistText = Scenes.Text(go, "Resist");
            w.SuccessText = Scenes.Text(go, "Success");
            w.PassiveName = Scenes.Text(go, "PassiveName");
            w.SoulStoneNum = Scenes.Child(go, "SoulStoneNum").AddComponent<UnityEngine.UI.Text>();
            GameObject levelUp = Scenes.Child(go, "LevelUp");
            w.Levelupbutton = levelUp.AddComponent<Button>();
            Scenes.OnClick(levelUp, w, "Upgrade");
            Scenes.OnClick(Scenes.Child(go, "Up"), w, "Upbutton");
            Scenes.OnClick(Scenes.Child(go, "Down"), w, "DownButton");
            w.BasicSkillView = Scenes.Child(go, "BasicSkill").AddComponent<BasicSkill>();
        }

        // A member's window on the field: name, level, HP bar; clicking it picks the member as an item's target.
        static void AllyWindow(GameObject go)
        {
            AllyWindow w = go.AddComponent<AllyWindow>();
            w.CharFace = Scenes.Child(go, "Face");
            GameObject nameLV = Scenes.Child(go, "NameLV");
            w.NameLV = nameLV;
            w.CharName = Scenes.Text(nameLV, "Name");
            w.Level = Scenes.Text(nameLV, "Level");
            w.HPBar = Scenes.Child(go, "HPBar").AddComponent<Image>();
            w.BuffAlign = Scenes.Child(go, "Buffs").transform;
            w.TargetSelectPos = Scenes.Child(go, "TargetSelectPos").transform;
            w.TextPos = Scenes.Child(go, "TextPos").transform;
            w.Equips = Scenes.Child(go, "Equips");
            w.MyInven = w.Equips.AddComponent<CharEquipInven>();
            w.MyInven.Align = Scenes.Child(w.Equips, "Align");
            Scenes.OnClick(go, w, "Click");
        }

        static InventoryManager ScrollGrid(GameObject window, string name, MonoBehaviour use)
        {
            GameObject go = Scenes.Child(window, name);
            InventoryManager inven = go.AddComponent<InventoryManager>();
            inven.Align = Scenes.Child(go, "Align");
            inven.UseScript = use;
            inven.Nomanager = true;
            return inven;
        }


        /// <summary>
        /// The party sheet of the Field interface (UIManager.CharstatUI), under parent and off until opened: four
        /// member windows, the party stats, the soul upgrade buttons, the relic row and the soul upgrade window.
        /// </summary>
        public static GameObject CharStat(GameObject parent)
        {
            GameObject go = Scenes.Child(parent, "CharStatV3");
            go.SetActive(false);
            CharStatV3 sheet = go.AddComponent<CharStatV3>();
            // Closing (Esc, Tab, Close) plays CharStat_Off, whose end puts the sheet away.
            sheet.Ani = ClipEvents.End(go, "CharStat_Off", sheet, "SelfDestroy");
            // Set only while a soul stone window is open; the scene leaves it empty.
            sheet.SoulStoneObjectWIndow = null;
            sheet.PartyStatsNum = Scenes.Text(go, "PartyStats");
            GameObject party = Scenes.Child(go, "Party");
            sheet.PartyAlign = new GameObject[4];
            for (int i = 0; i < 4; i++)
                sheet.PartyAlign[i] = Scenes.Child(party, "Member" + i);
            sheet.CharacterInfoPre = Resources.Load<GameObject>("Field/CharacterWindow");
            sheet.SkillView = Resources.Load<GameObject>("Field/SkillView");
            sheet.SelectButton = Resources.Load<GameObject>("Field/SelectButton");
            sheet.SoulNum = new[] { Scenes.Text(go, "APCost"), Scenes.Text(go, "DrawCost") };
            GameObject ap = Scenes.Child(go, "APUpgrade"), draw = Scenes.Child(go, "DrawUpgrade");
            sheet.UpgradeButtons = new[] { Scenes.OnClick(ap, sheet, "MPUpgrade"), Scenes.OnClick(draw, sheet, "DrawUpgrade") };
            sheet.ArkArtAlign = Scenes.Child(go, "Relics").transform;
            sheet.LucySkillAlign = Scenes.Child(go, "LucySkills").transform;
            Scenes.OnClick(Scenes.Child(go, "Close"), sheet, "ESCButton");

            // The soul upgrade window (SPD, AP, draw, slot), opened from the sheet.
            GameObject upgrade = Scenes.Child(go, "PartyUpgradeWindow");
            upgrade.SetActive(false);
            PartyUpgradeWindow window = upgrade.AddComponent<PartyUpgradeWindow>();
            window.Align = Scenes.Child(upgrade, "Align");
            window.UpgradeItem = Resources.Load<GameObject>("Field/PartyUpgradeItem");
            GameObject soulUpgrade = Scenes.Child(go, "SoulUpgrade");
            Scenes.OnClick(soulUpgrade, upgrade, "SetActive", true);
            Scenes.OnClick(soulUpgrade, window, "Init");
            return go;
        }
    }
}
