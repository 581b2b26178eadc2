using TMPro;
using UnityEngine;
using UnityEngine.Host;
using UnityEngine.UI;

namespace PlayerHost.Prefabs
{
    /// <summary>
    /// The battle prefabs: the ally battle characters (GDECharacterData.BattleChar), the enemy body every enemy is
    /// built on and each enemy's BattleObject (GDEEnemyData.BattleObject), the hand's skill button, a buff's icon and the
    /// Reaper's mark window; only the parts the battle code reads, and the texts that show HP, casts, cards and stacks.
    /// </summary>
    public static class Battle
    {
        public const string EnemyObject = "Battle/EnemyObject";
        public const string SkillButton = "Battle/SkillButton";
        public const string CardView = "Battle/CardView";
        public const string TargetMarker = "Battle/TargetSelect";
        public const string EffectView = "Battle/EffectView";

        public static void Register()
        {
            EngineLoop.RegisterPrefab(EnemyObject, Enemy);
            EngineLoop.RegisterPrefab(SkillButton, Button);
            // The marker on the character a skill is about to pick; it passes the target keys on.
            EngineLoop.RegisterPrefab(TargetMarker, go => go.AddComponent<TargetSelect>());
            // A damage or heal number over a character.
            EngineLoop.RegisterPrefab(EffectView, go =>
            {
                Menus.Place(go, "3DUICanvas");
                go.AddComponent<Animator>();
                go.AddComponent<EffectView>().Text2 = Scenes.Text(go, "Text2");
                Scenes.Child(go, "Text").AddComponent<Text>();
            });
            // The card that flies between the deck and the hand.
            EngineLoop.RegisterPrefab(CardView, go =>
            {
                CardAniView card = go.AddComponent<CardAniView>();
                Scenes.Child(go, "Card");
                // Its flight out of the deck (CardOut) or into it (CardIn) ends by destroying it.
                card.Ani = ClipEvents.End(go, "CardOut", card, nameof(CardAniView.SelfDestroy));
                ClipEvents.End(go, "CardIn", card, nameof(CardAniView.SelfDestroy));
            });
            // A buff's icon under its holder (the game data's GUI_BuffIcon): the picture, its timer, the border and the
            // stack count.
            EngineLoop.RegisterPrefab("GameobjectDatas/GUI_BuffIcon_Gameobject", go =>
            {
                BuffObject icon = go.AddComponent<BuffObject>();
                icon.Icon = Scenes.Child(go, "Icon").AddComponent<Image>();
                icon.IconTimer = Scenes.Child(go, "IconTimer").AddComponent<Image>();
                icon.Border = Scenes.Child(go, "Border").AddComponent<Image>();
                icon.StackText = Scenes.Child(go, "StackText").AddComponent<Text>();
            });
            // The Reaper's mark window, moved to the member whose card holds the mark (the game data's GUI_ReaperBattleUI).
            EngineLoop.RegisterPrefab("GameobjectDatas/GUI_ReaperBattleUI_Gameobject", go =>
                go.AddComponent<ReaperBattleUI>().MainObject = Scenes.Child(go, "MainObject"));
            // The paths the game data names for the ally and enemy prefabs.
            foreach ((string _, string path) in PrefabBuilders.DataPaths("Character", "BattleChar"))
                EngineLoop.RegisterPrefab(path, Ally);
            foreach ((string _, string path) in PrefabBuilders.DataPaths("Enemy", "BattleObject"))
                EngineLoop.RegisterPrefab(path, BattleObject);
        }

        // An ally: its HP bar and text, its picture, its basic skill and the points buffs and numbers rise from.
        static void Ally(GameObject go)
        {
            BattleAlly ally = go.AddComponent<BattleAlly>();
            UIComponent ui = go.AddComponent<UIComponent>();
            ally.UI = ui;
            ui.CharImage = Scenes.Child(go, "CharImage");
            ui.CharImage.AddComponent<Image>();
            Scenes.OnClick(ui.CharImage, ally, nameof(BattleChar.Click));
            ui.HP = Scenes.Child(go, "HPBar");
            ui.HP.AddComponent<Image>();
            ui.HPText = Scenes.Child(go, "HP").AddComponent<Text>();
            ui.BuffLayOut = Scenes.Child(go, "Buffs");
            ally.HPMin = Scenes.Child(go, "HPMin").AddComponent<Image>();
            ally.TopPos = Scenes.Child(go, "TopPos").transform;
            GameObject basic = Scenes.Child(go, "BasicSkill");
            ally.MyBasicSkill = basic.AddComponent<BasicSkill>();
            ally.MyBasicSkill.MP = Scenes.Text(basic, "AP");
            // The three overload marks.
            ally.OverloadAni = new Animator[3];
            for (int i = 0; i < 3; i++)
                ally.OverloadAni[i] = Scenes.Child(go, "Overload" + i).AddComponent<Animator>();
        }

        // The body every enemy is built on: the picture (with its two mirrors) and the HP and cast badges under the
        // position object that goes into the battle's MonsterPos.
        static void Enemy(GameObject go)
        {
            BattleEnemy enemy = go.AddComponent<BattleEnemy>();
            UIComponent ui = go.AddComponent<UIComponent>();
            enemy.UI = ui;
            GameObject pos = Scenes.Child(go, "Pos");
            enemy.PosObject = pos;
            enemy.CharObject = pos;
            ui.CharImage = Scenes.Child(pos, "CharImage");
            ui.CharImage.AddComponent<SpriteRenderer>();
            ui.CharImage.AddComponent<Animation>();
            Scenes.Child(ui.CharImage, "Mirror0").AddComponent<SpriteRenderer>();
            Scenes.Child(ui.CharImage, "Mirror1").AddComponent<SpriteRenderer>();
            enemy.SpriteCollider = ui.CharImage.AddComponent<BoxCollider2D>();
            Scenes.OnClick(ui.CharImage, enemy, nameof(BattleChar.Click));
            GameObject enemyUI = Scenes.Child(pos, "EnemyUI");
            enemy.MyUIObject = enemyUI.AddComponent<EnemyUI>();
            ui.EnemyUIObject = enemyUI;
            ui.HP = Scenes.Child(enemyUI, "HPBar");
            ui.HP.AddComponent<Image>();
            ui.HPText = Scenes.Child(enemyUI, "HP").AddComponent<Text>();
            ui.BuffLayOut = Scenes.Child(enemyUI, "Buffs");
            // One countdown badge per action the enemy can queue.
            for (int i = 0; i < 3; i++)
            {
                GameObject badge = Scenes.Child(enemyUI, "Cast" + i);
                enemy.EnemyTurnCheck.Add(badge.AddComponent<Animator>());
                Scenes.Text(badge, "Turn");
            }
        }

        // An enemy's look: its picture and the anchors for its head, centre and UI.
        static void BattleObject(GameObject go)
        {
            go.AddComponent<SpriteRenderer>().sprite = Sprite.Create(new Texture2D(200, 200), new Rect(0f, 0f, 200f, 200f), new Vector2(0.5f, 0f), 100f);
            go.AddComponent<Animation>();
            EnemyCustom custom = go.AddComponent<EnemyCustom>();
            custom.Head = Scenes.Child(go, "Head").transform;
            custom.Center = Scenes.Child(go, "Center").transform;
            custom.UI = Scenes.Child(go, "UI").transform;
        }

        // A card of the hand: the tagged holder with its hotkey number, and the card in it (name, AP cost, cast
        // count) that takes the click.
        static void Button(GameObject go)
        {
            go.tag = "SkillButton";
            SkillButtonMain main = go.AddComponent<SkillButtonMain>();
            main.SkillNum = Scenes.Text(go, "Num");
            GameObject card = Scenes.Child(go, "Card");
            SkillButton button = card.AddComponent<SkillButton>();
            main.Skillbutton = button;
            button.MainButton = main;
            button.Name = Scenes.Text(card, "Name");
            button.MP = Scenes.Text(card, "AP");
            button.Counting = Scenes.Child(card, "Counting");
            button.CountingText = Scenes.Text(button.Counting, "Count");
            button.AutoDelete = Scenes.Child(Scenes.Child(card, "AutoDelete"), "Turns").AddComponent<Text>();
            // The end of the card's discard animation: the card leaves the hand.
            button.MainAni = ClipEvents.End(card, "SkillButton_Waste", main, "Waste");
            card.AddComponent<DarkTonic.MasterAudio.EventSounds>();
        }

    }
}
