using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using GameDataEditor;
using DarkTonic.MasterAudio;

public class BattleTeam
{
    // a list holding all skills gathered from the characters for this battle
    public List<Skill> ALLSKILLLIST = new List<Skill>();
    // the skills currently in the hand
    public List<Skill> Skills = new List<Skill>();
    // an array containing all battlechars in battle
    public List<BattleChar> Chars = new List<BattleChar>();

    // resets the frame cache and returns the list of alive characters
    private int G_AliveCharGetFrame;
    public List<BattleChar> AliveChar_GetInstance()
    {
        // Setting the stamp to 0 forces AliveChars to rebuild on this call, unless Time.frameCount
        // is itself 0. Use this after a character dies or revives within the same frame.
        G_AliveCharGetFrame = 0;
        return AliveChars;
    }

    // holds all the alive, non-vanished characters and updates it once per frame
    private int G_AliveCharVanishGetFrame;
    private List<BattleChar> G_AliveCharsVanish = new List<BattleChar>();
    public List<BattleChar> AliveChars_Vanish
    {
        get
        {
            // The cache is stamped with Time.frameCount, so deaths or Vanish changes later in the
            // same frame are not seen until the next frame.
            if (G_AliveCharVanishGetFrame != Time.frameCount)
            {
                G_AliveCharsVanish.Clear();
                foreach (BattleChar Char in Chars)
                {
                    if (!Char.IsDead)
                    {
                        if(!Char.GetStat.Vanish)
                        {
                            G_AliveCharsVanish.Add(Char);
                        }
                    }
                }
                G_AliveCharVanishGetFrame = Time.frameCount;
                return G_AliveCharsVanish;
            }
            else
            {
                return G_AliveCharsVanish;
            }
        }
    }

    // returns a new list of the alive characters in this team
    public List<BattleChar> GetAliveChars()
    {
        List<BattleChar> temp = new List<BattleChar>();
        foreach (BattleChar Char in Chars)
        {
            if (!Char.IsDead)
            {
                temp.Add(Char);
            }
        }
        return temp;
    }

    // returns the DummyChar obj in or field
    public virtual BattleChar DummyChar
    {
        get
        {
            return DummyCharAlly;
        }
    }

    // returns the Lucy obj in or out of the battle system
    public virtual BattleChar LucyChar
    {
        get
        {
            return LucyAlly;
        }
    }

    // holds all the temporary alive characters and updates it once per frame
    private List<BattleChar> G_AliveChars = new List<BattleChar>();
    public List<BattleChar> AliveChars
    {
        get
        {
            if (G_AliveCharGetFrame != Time.frameCount)
            {
                G_AliveChars.Clear();
                foreach (BattleChar Char in Chars)
                {
                    if (!Char.IsDead)
                    {
                        G_AliveChars.Add(Char);
                    }
                }
                G_AliveCharGetFrame = Time.frameCount;
                return G_AliveChars;
            }
            else
            {
                return G_AliveChars;
            }
        }
    }

    // battle character who serves as the anchor for any dummy skills
    public BattleAlly DummyCharAlly;
    //battle character who serves as the anchor for any lucy skills
    public BattleAlly LucyAlly;

    // these values hold the current actionpoints of the team, and calculates the correct battleInfo to update the energy on the actwindow UI
    #region AP Properties
    private int _AP;

    public int MAXAP
    {
        get
        {
            // Maximum AP is the base PlayData.AP plus each living character's MPR. Dead characters
            // add nothing, so losing a character lowers the AP refill. For example, a base of 3
            // with two living characters at MPR 1 gives 5.
            int ap = PlayData.AP;
            foreach (BattleChar bchar in AliveChars)
            {
                ap += bchar.GetStat.MPR;
            }
            return ap;
        }
    }

    public int AP
    {
        get { return _AP; }
        set
        {
            _AP = value;
            // Every assignment redraws the act window for the player team. Setting AP in a loop
            // therefore redraws once per assignment.
            if (!(this is EnemyTeam))
            {
                BattleSystem.instance.ActWindow.Init(this);
            }
        }
    }
    #endregion

    // returns the discard count for this battle
    public int GetDiscardCount
    {
        get
        {
            int tempint = 0;

            foreach (Item_Passive Item in PlayData.Passive)
            {
                tempint += Item.ItemScript.PlusStat.PlusDiscard;
            }

            foreach (BattleChar bchar in AliveChars)
            {
                tempint += bchar.GetStat.PlusDiscard;
            }

            // Lucy's PlusDiscard always counts, whether or not Lucy is in AliveChars. This line
            // needs LucyAlly to be assigned, which init does.
            tempint += LucyChar.GetStat.PlusDiscard;

            // The base is one discard per turn. For example, one passive giving +1 and a character
            // giving +1 yields 3. Negative bonuses can push the result to 0 or below, since
            // nothing clamps it.
            return 1 + tempint;
        }
    }

    // values holding the current amount of waits, and discards
    public int WaitCount;
    public int DiscardCount;

    // the number of actions taken this turn
    public int TurnActionNum;

    // these lists hold the deck and the used deck
    public List<Skill> Skills_Deck = new List<Skill>();
    public List<Skill> Skills_UsedDeck = new List<Skill>(); // used to store discarded cards

    //this holds the last drawn skill
    public Skill LastDraw;

    // is an array that holds on the BattleTeam the current basic skills for this battle
    public Skill[] Skills_Basic = new Skill[4];

    //Barrier
    public PartyBarrier partybarrier = new PartyBarrier();

    // temporary list of extendeds used while drawing a skill
    private List<Skill_Extended> G_allextendedTemp = new List<Skill_Extended>();

    // initializes this class's values when the battlesystem is starting
    public virtual void init(List<BattleChar> InputChars, bool Field = false)
    {
        #region Init battlechars according to the inpit params
        if (InputChars != null)
        {
            // A null list keeps the existing Chars instead of clearing it.
            Chars = InputChars;
        }
        #endregion

        //if this is a field system we only add a dummy character to this team
        #region Init temporary dummy and lucy object
        // if non exists then we instantiate the dummy object and attach a battleally component to it
        if (PlayData.BattleLucyObject == null)
        {
            // Lucy is created once and kept on PlayData, so the same BattleAlly is reused across
            // battles and field scenes. This is why later code resets its Buffs and Info rather
            // than making a new one.
            PlayData.BattleLucyObject = new GameObject("BattleDummyObject");
            PlayData.BattleLucyObject.AddComponent<BattleAlly>();
        }
        // we then cache this component to our battleteam
        LucyAlly = PlayData.BattleLucyObject.GetComponent<BattleAlly>() as BattleAlly;

        // unlike lucy, we check if the UI is present, if this dummy is created on the field, we don't create a UI for it
        if (BattleSystem.instance == null)
        {
            // initialize the dummy for the field only
            LucyAlly.enabled = false;
            LucyAlly.Info = PlayData.TSavedata.LucyInfo;
            LucyAlly.Info.Ally = true;
            LucyAlly.MyTeam = this;
            LucyAlly.IsLucy = true;
            LucyAlly.UI = new UIComponent();

        }
        #endregion

        if (Field)
        {
            // initialize these dummy object for the field only
            #region Init temporary dummy object
            // we first check for the existence of the field dummy
            if (PlayData.BattleDummyObject == null)
            {
                // if we dont find any, then we instantiate it
                PlayData.BattleDummyObject = new GameObject("BattleDummyObject");
                PlayData.BattleDummyObject.AddComponent<BattleAlly>();
            }
            DummyCharAlly = PlayData.BattleDummyObject.GetComponent<BattleAlly>() as BattleAlly;

            // initialize the dummy for the field only
            DummyCharAlly.enabled = false;
            DummyCharAlly.Info.Ally = true;
            DummyCharAlly.MyTeam = this;
            DummyCharAlly.Dummy = true;
            DummyCharAlly.Info.OriginStat.hit = 100;
            #endregion

            // initialize the UI on the field system only
            // do note that we would have to temporarily allow the buffs to be shown on another UI object
            if ((BattleSystem.instance == null) && (FieldSystem.instance != null))
            {
                LucyAlly.UI.BuffLayOut = FieldSystem.instance.LucyM.Align.gameObject;
            }

            // A field init returns here, before any skills are gathered and before the shuffle at
            // the end of init.
            return;
        }
        else
        { 
            #region Init the Lucy Battle character and initialize the dummy skill and alternatively the UI for either this scene, or the field
            if (BattleSystem.instance != null)
            {
                // Clearing Buffs stops buffs left on the shared Lucy object from an earlier battle
                // carrying over.
                LucyAlly.Buffs.Clear();
                LucyAlly.enabled = false;
                LucyAlly.Info = PlayData.TSavedata.LucyInfo;
                LucyAlly.Info.Ally = true;
                LucyAlly.MyTeam = this;
                LucyAlly.IsLucy = true;
                LucyAlly.BattleInfo = BattleSystem.instance;
                LucyAlly.UI = new UIComponent();

                // create a new dummy object for this battle
                DummyCharAlly = BattleSystem.instance.gameObject.AddComponent<BattleAlly>();

                DummyCharAlly.enabled = false;
                DummyCharAlly.Info.Ally = true;
                DummyCharAlly.MyTeam = this;
                DummyCharAlly.BattleInfo = BattleSystem.instance;
                DummyCharAlly.Dummy = true;
                DummyCharAlly.Info.OriginStat.hit = 100;

                //set the buff layout to the battle's lucy buff align
                LucyAlly.UI.BuffLayOut = BattleSystem.instance.LucyBuffAlign.gameObject;
            #endregion

            #region temporary assign all skills from all chars to the deck
                foreach (BattleChar Char in Chars)
                {
                    Char.MyTeam = this;
                    // BattleInit runs for dead characters too. Only living characters add their
                    // skills and equipment skills to the pool.
                    Char.Info.BattleInit();

                    // we simply iterate through their abilities and add them one by one
                    if (!Char.IsDead)
                    {
                        for (int i = 0; i < Char.Skills.Count; i++)
                        {
                            // Skills are cloned, so cards in the deck never share state with the
                            // character's own skill list.
                            ALLSKILLLIST.Add(Char.Skills[i].CloneSkill());
                        }

                        foreach (var Equip in Char.Info.Equip)
                        {
                            if (Equip != null)
                            {
                                if (((Equip as Item_Equip).MyData.EquipSkill) != null)
                                {
                                    foreach (var entry in (Equip as Item_Equip).MyData.EquipSkill)
                                    {
                                        // Each entry in an item's EquipSkill adds one extra card,
                                        // owned by the character wearing the item.
                                        ALLSKILLLIST.Add(Skill.TempSkill(entry.Key, Char, this));
                                    }
                                }
                            }
                        }
                    }
                }

                // we then iterate through the basic skill array in this class and initializes the basic skill for the character individually
                for (int i = 0; i < Chars.Count; i++)
                {
                    //we fill the basic skill into the team's basic skill array and make sure to reinitialize the basic skill of the character
                    (Chars[i] as BattleAlly).BasicSkill = (Chars[i] as BattleAlly).BasicSkill.CloneSkill();
                    // The stored basic skill is a second clone, separate from the character's own
                    // BasicSkill. Refills clone it again, so it stays a clean template.
                    // Skills_Basic has 4 slots, so a team of more than 4 characters throws here.
                    Skills_Basic[i] = (Chars[i] as BattleAlly).BasicSkill.CloneSkill();
                    Chars[i].BattleBasicskillRefill = Skills_Basic[i];
                }

                //we then add the rest of the skills
                foreach (string skillkey in PlayData.TSavedata.LucySkills)
                {
                    // Lucy's saved skills go into the same pool with LucyAlly as the owner, so
                    // DrawCheck treats them as drawable.
                    ALLSKILLLIST.Add(Skill.TempSkill(skillkey, LucyAlly, this));
                }

                //this then associates all the skills in this battle to the AllSkillList, from which we can draw from those
                Skills_Deck.AddRange(ALLSKILLLIST);
            }
            #endregion


        }

        // we then shuffle the skills

        // call the list shuffling method
        Skills_Deck = Shuffle(Skills_Deck);

    }

    public void ShuffleDeck()
    {
        Skills_Deck = Shuffle(Skills_Deck);
    }

    #region Check functions

    public void HandTurnCheck()
    {
        for (int i = 0; i < Skills.Count; i++)
        {
            // Index i is stepped back when DeleteCheck reports true, on the expectation that the
            // card has left Skills. If a true result leaves it in place, this loop never ends.
            if (Skills[i].DeleteCheck() == true)
            {
                i--;
                continue;
            }
            else
            {
                foreach (Skill_Extended extended in Skills[i].AllExtendeds)
                {
                    extended.TurnUpdate();
                }
            }
        }
    }

    #endregion

    #region TurnFunctions
    //when we start the player's turn
    public virtual void MyTurn()
    {

        // makes sure that the dummy is still a dummy character
        DummyCharAlly.Dummy = true;

        // we then initializes the stats for evert alive characters in this team
        foreach (BattleChar bchar in AliveChars)
        {
            // reinitialize the action counts and the skill bools
            bchar.ActionCount = 1;
            // Action state is reset only for living characters. Dead characters keep their values.
            bchar.Overload = 0;
            bchar.ActionNum = 0;

            bchar.SkillUseDraw = false;
        }

        LucyAlly.ActionCount = 1;
        LucyAlly.Overload = 0;
        LucyAlly.ActionNum = 0;

        // calculates the discard count once before your turn but after our buffs are initialized
        DiscardCount = GetDiscardCount;

        // sets the amount of waits
        WaitCount = 1 + PlayData.PartySpeed;

        // makes sure the wait count variable is above 1 and lower than 3
        if (WaitCount >= 3)
        {
            WaitCount = 3;
        }
        if (WaitCount <= 1)
        {
            WaitCount = 1;
        }

        // initializes the actionpoints
        AP = MAXAP;

        TurnActionNum = 0;

        // initialize the alive characters and their buff ticks.
        List<BattleChar> CharTemp = new List<BattleChar>();
        // This copies straight from the cached G_AliveChars without a rebuild, so it reflects
        // whatever was built during this frame. The copy also keeps deaths caused by the ticks
        // from changing the lists being iterated.
        CharTemp.AddRange(G_AliveChars);

        List<BattleChar.TickInfo> TickTemps = new List<BattleChar.TickInfo>();
        // we send the tick infos
        for (int i = 0; i < CharTemp.Count; i ++)
        {
            // All tick results are worked out before any is applied, so one character's tick
            // damage cannot change another's calculation in the same pass.
            TickTemps.Add(CharTemp[i].TickDamageReturn());
        }
        // execute the damage sequentially in the next for loop
        for(int i = 0; i < CharTemp.Count; i++)
        {
            CharTemp[i].TickUpdate(TickTemps[i]);
        }

        // we then update all the characters' buffs
        foreach (BattleChar CharAlly in CharTemp)
        {
            CharAlly.BattleUpdate();
        }

        // we placed this here because the battlesystem.tickupdate function needs the TempTickInfo in the battlechar to be updated
        // we execute all of lucy's temptickinfo functions added with Command skills.
        LucyChar.TickUpdate(LucyChar.TickDamageReturn());
        LucyChar.BattleUpdate();

        // we define a temporary variable to temporarily calc the amt of cards to deck
        int tempint = PlayData.GetDraw;

        // showing the actwindow obj
        BattleSystem.instance.ActWindow.gameObject.SetActive(true);

        // we then calculate this according to the turnnum. we don't want characters to use their skills before they are even available
        if (BattleSystem.instance.TurnNum == 0)
        {
            // On the first turn, one extra card is drawn per living character. For example,
            // GetDraw 5 with 4 allies draws 9.
            tempint = PlayData.GetDraw + AliveChars.Count;

            // invoke the battle start extended function
            // temporary list to avoid deletion shenanigans
            List<Skill> BACKUP = new List<Skill>();
            // BattleStartDeck receives the live deck and may change it, so the loop walks a
            // snapshot instead.
            BACKUP.AddRange(Skills_Deck);

            foreach (Skill skill in BACKUP)
            {
                foreach (Skill_Extended extended in skill.AllExtendeds)
                {
                    extended.BattleStartDeck(Skills_Deck);
                }
            }

        }

        // we then iterate through the amt of cards in getdraw
        Draw(tempint);

        // we then iterate through the basic skills to make sure they are not getting drew, then we input them to the skill's respective holder
        for (int i = 0; i < Chars.Count; i++)
        {
            // this function should return the proper basic skill
            BasicSkillRefill(Chars[i], Skills_Basic[i]);
        }

    }

    #endregion

    #region PlayerSkills

    // the basic skill
    public void BasicSkillRefill(BattleChar bchar, Skill basicskill)
    {
        if (!bchar.IsDead) // not counting the lucy character cause its always valid
        {
            if (bchar is BattleAlly) // we have to do this because not every battlechar is a battleally (like lucy) and we then cast this bchar into a battleally to fetch the basicskill from that battleally's code
            {
                // makes sure that the cooldown for the ability is done
                if ((bchar as BattleAlly).MyBasicSkill.CoolDownNum >= 1)
                {
                    (bchar as BattleAlly).MyBasicSkill.CoolDownNum--;
                }

                if ((bchar as BattleAlly).MyBasicSkill.CoolDownNum == 0)
                {
                    // checks the disposable boolean for the skill, if it was marked as disposable, then we see if we are still using the button
                    if ((bchar as BattleAlly).BasicSkill.Disposable && BattleSystem.instance.TurnNum != 0)
                    {
                        if ((bchar as BattleAlly).MyBasicSkill.ThisSkillUse)
                        {
                            return; // we return without doing anything cause the button shall now be inactive for this basic skill
                        }
                    }

                    if (basicskill != null)
                    {
                        // the number of cases where we input a basic skill to the button
                        if (((bchar as BattleAlly).MyBasicSkill.buttonData == null) || ((bchar as BattleAlly).MyBasicSkill.ThisSkillUse)) // if the button has no data OR the button is being used
                        {
                            (bchar as BattleAlly).MyBasicSkill.SkillInput(basicskill.CloneSkill());
                        }

                        // we check if this button is in its active state
                        if ((bchar as BattleAlly).MyBasicSkill.ThisSkillUse)
                        {
                            (bchar as BattleAlly).MyBasicSkill.InActive = false;
                            (bchar as BattleAlly).MyBasicSkill.ThisSkillUse = false;
                        }

                        // if the button has become innactive, we activate it
                        if ((bchar as BattleAlly).MyBasicSkill.InActive)
                        {
                            (bchar as BattleAlly).MyBasicSkill.InActive = false;
                        }
                    }
                }
            }
        }
    }

    // FindChar for skills
    public BattleChar FindChar_HighHP()
    {
        // Ties keep the first character found. Both finders return null when every character is
        // dead or vanished. The low-HP search ignores anyone at 10000 HP or more.
        int highestHP = -999;
        BattleChar highestHPChar = null;


        foreach (BattleChar Char in AliveChars_Vanish)
        {
            if (highestHP < Char.HP)
            {
                highestHPChar = Char;
                highestHP = Char.HP;
            }

        }
        return highestHPChar;
    }
    public BattleChar FindChar_LowHP()
    {
        int lowestHP = 10000;
        BattleChar lowestHPChar = null;

        foreach (BattleChar Char in AliveChars_Vanish)
        {
            if (lowestHP > Char.HP)
            {
                lowestHPChar = Char;
                lowestHP = Char.HP;
            }
        }
        return lowestHPChar;
    }
    #endregion

    // Shuffling function
    public static List<T> Shuffle<T>(List<T> shuffle)
    {
        List<T> temp = new List<T>();
        while (shuffle.Count > 0)
        {
            // This takes random elements out of the given list one at a time. The list passed in
            // is always empty afterwards, and a new list is returned. Duplicate references each
            // move once, because Remove takes the first match.
            T randomskill = shuffle.Random();
            temp.Add(randomskill);
            shuffle.Remove(randomskill);
        }

        return temp;
    }

    //new round from battlesystems
    public virtual void NewTurn()
    {
        BattleSystem.instance.ActWindow.Init(this);
        BattleSystem.instance.ScriptOut._OneWaitOut = false;
    }

    public delegate void DrawInput(Skill skill);


    public void Draw(int Num)
    {
        // All Draw overloads queue through BattleSystem.DelayInput, so the draws happen in queue
        // order and not right away.
        BattleSystem.DelayInput(_Draw(Num, null));
    }public void Draw()
    {
        BattleSystem.DelayInput(_Draw(1, null));
    }
    public void Draw(BattleTeam.DrawInput input)
    {
        BattleSystem.DelayInput(_Draw(1, input));
    }

    //normal deck draw
    public void Draw(Skill skill, BattleTeam.DrawInput input = null)
    {
        for (int i = 0; i < Skills_Deck.Count; i++)
        {
            // The matched card moves to the top of the deck, so the next single draw takes it. If
            // it is not in the deck, a normal top draw happens instead.
            if (Skills_Deck[i] == skill)
            {
                var tempskil = Skills_Deck[i];
                Skills_Deck.RemoveAt(i);
                Skills_Deck.Insert(0, tempskil);
                break;
            }
        }

        BattleSystem.DelayInput(_Draw(1, input));

    }

    //forcedraw
    public void ForceDraw(Skill skill, List<BattleTeam.DrawInput> input)
    {
        BattleSystem.instance.StartCoroutine(_ForceDrawList(skill, input));
    }
    public void ForceDraw(Skill skill, BattleTeam.DrawInput input = null)
    {
        List<BattleTeam.DrawInput> InputTemp = new List<BattleTeam.DrawInput>();
        InputTemp.Add(input);
        ForceDraw(skill, InputTemp);
    }
    public IEnumerator _ForceDraw(Skill skill, BattleTeam.DrawInput input = null)
    {

        List<BattleTeam.DrawInput> TempList = new List<BattleTeam.DrawInput>();
        TempList.Add(input);
        yield return BattleSystem.instance.StartCoroutine(_ForceDrawList(skill, TempList));
    }
    public IEnumerator _ForceDrawList(Skill skill, List<BattleTeam.DrawInput> input = null)
    {
        yield return BattleSystem.instance.StartCoroutine(DrawCheck());

        var Found = 0;

        for (int i = 0; i < Skills_Deck.Count; i++)
        {
            // Every match in the deck is added to the hand. Because the loop removes while moving
            // forward, a duplicate right after a match can be skipped. The callbacks fire once for
            // each match.
            if (Skills_Deck[i] == skill)
            {
                yield return _Add(skill, false);
                Skills_Deck.Remove(skill);
                DeckDrawAni();
                if (input != null)
                {
                    foreach (BattleTeam.DrawInput Temp in input)
                    {
                        if (Temp != null)
                        {
                            Temp(skill);
                        }
                    }
                }
                Found = 1;
            }
        }
        // The used deck is searched only when the card was not in the deck. Cards taken from the
        // used deck play no draw animation.
        if (Found != 1)
        {
            for (int i = 0; i < Skills_UsedDeck.Count; i++)
            {
                if (Skills_UsedDeck[i] == skill)
                {
                    yield return _Add(skill, false);
                    Skills_UsedDeck.Remove(skill);
                    if (input != null)
                    {
                        foreach (BattleTeam.DrawInput Temp in input)
                        {
                            if (Temp != null)
                            {
                                Temp(skill);
                            }
                        }
                    }
                }
            }
        }

        if (Skills_Deck.Count == 0 && Skills_UsedDeck.Count != 0)
        {
            yield return BattleSystem.instance.StartCoroutine(UsedDeckToDeck());
        }
        yield return new WaitForSecondsRealtime(0.1f);

    }

    //check
    public void CheckFullHand()
    {
        //Checking the full Hand, which should be 10 by default

        while (Skills.Count > 10)
        {
            // Waste is relied on to take Skills[0] out of the hand. If it does not, this loop
            // never ends. The hand limit of 10 is fixed here.
            Skills[0].MyButton.Waste();
        }
        for (int i = 0; i < Skills.Count; i++)
        {
            // Cards whose owner has died are marked isExcept and deleted, not discarded, so they
            // leave the cycle.
            if (Skills[i].Master.IsDead)
            {
                Skills[i].isExcept = true;
                Skills[i].Delete(true);
                i--;
            }
        }
    }

    public IEnumerator _Draw(int Num, BattleTeam.DrawInput input = null)
    {
        // the actual drawing

        for (int i = 0; i < Num; i++)
        {
            // we Draw
            yield return BattleSystem.instance.StartCoroutine(DrawCheck());

            // Each card waits for the one before it, including its draw actions and the 0.1 s gap,
            // so drawing N cards takes at least N×0.1 s.
            yield return BattleSystem.instance.StartCoroutine(_Draw(input));

            yield return new WaitForSecondsRealtime(0.1f);
        }


    }

    public void CharacterDraw(BattleChar Char, BattleTeam.DrawInput input = null)
    {
        BattleSystem.DelayInputAfter(_CharacterDraw(Char, input));
    }

    public IEnumerator _CharacterDraw(BattleChar Char, BattleTeam.DrawInput input = null)
    {
        yield return BattleSystem.instance.StartCoroutine(DrawCheck());
        // This takes the first deck card owned by Char. If there is none, it falls back to a plain
        // top draw. Either way it acts on AllyTeam, not on this team.
        Skill TempDeck = Skills_Deck.Find(Skill => Skill.Master == Char);

        if (TempDeck == null)
        {
            yield return BattleSystem.instance.AllyTeam._Draw(input);
        }
        else
        {
            // ForceDraw starts its own coroutine and does not wait for it, so the DrawCheck below
            // may run before the card has arrived.
            BattleSystem.instance.AllyTeam.ForceDraw(TempDeck, input);
        }
        yield return BattleSystem.instance.StartCoroutine(DrawCheck());
        yield return new WaitForSecondsRealtime(0.1f);
    }

    public IEnumerator DrawCheck()
    {
        // Check to see if there are any characters in both decks, used deck, or the deck
        bool find = false;

        foreach (BattleChar Char in AliveChars)
        {
            // The used deck is reshuffled in only when it holds a card owned by a living character
            // or by Lucy. Otherwise the deck would refill with cards that can only be removed.
            var CharTemp = Skills_UsedDeck.Find(Skill => Skill.Master == Char);
            if (CharTemp != null)
            {
                find = true;
            }
        }

        if (find == false)
        {
            var CharTemp = Skills_UsedDeck.Find(Skill => Skill.Master.IsLucy);
            if (CharTemp != null)
            {
                find = true;
            }
        }

        if (Skills_Deck.Count == 0 && Skills_UsedDeck.Count != 0 && find == true)
        {
            yield return BattleSystem.instance.StartCoroutine(UsedDeckToDeck());
        }
        yield return null;
    }

    public IEnumerator _Draw(BattleTeam.DrawInput input = null)
    {

        // check if the temporary skill is also not in the used deck, or the skill deck
        yield return BattleSystem.instance.StartCoroutine(DrawCheck());

        // we Draw
        if (Skills_Deck.Count != 0)
        {
            // we take the top skill of the deck
            var Temp = Skills_Deck[0];

            // The hand holds a clone. Only extendeds flagged BattleExtended carry over from the
            // deck copy, and the others are dropped.
            Skill TempSkill = Temp.CloneSkill();

            foreach (Skill_Extended extended in Temp.AllExtendeds)
            {
                if (extended.BattleExtended)
                {
                    TempSkill.ExtendedAdd_Battle(extended);
                }
            }

            LastDraw = TempSkill;
            // The deck card is removed before _Add, so the DrawCheck inside _Add sees the deck as
            // it is after the draw.
            Skills_Deck.Remove(Temp);
            yield return BattleSystem.instance.StartCoroutine(_Add(TempSkill, false));

            DeckDrawAni();
            if (input != null)
            {
                input(TempSkill);
            }
        }

        // This reshuffle does not test whether owners are alive, unlike DrawCheck. A used deck
        // made only of dead owners' cards can still come back.
        if (Skills_Deck.Count == 0 && Skills_UsedDeck.Count != 0)
        {
            yield return BattleSystem.instance.StartCoroutine(UsedDeckToDeck());
        }
    }

    public void DeckDrawAni()
    {
        GameObject CardView = GameObject.Instantiate(BattleSystem.instance.CardView, BattleSystem.instance.Deck);
        CardView.GetComponent<CardAniView>().Draw();
    }
    public void DeckInputAni()
    {
        GameObject CardView = GameObject.Instantiate(BattleSystem.instance.CardView, BattleSystem.instance.Deck);
        CardView.GetComponent<CardAniView>().Input();
    }

    //skillins
    public void Add(Skill skill, bool NotDraw = false)
    {
        BattleSystem.DelayInput(_Add(skill, NotDraw));
    }
    public IEnumerator _Add(Skill Skill, bool NotDraw)
    {
        Skills.Add(Skill);

        // we add it to the skill view
        BattleSystem.instance.ActWindow.Draw(this);

        if (NotDraw == false)
        {
            G_allextendedTemp.Clear();
            // The extendeds are copied because DrawAction may add or remove extendeds while this
            // loop runs. With NotDraw set, draw actions are skipped, but the IP_Draw listeners
            // still run.
            G_allextendedTemp.AddRange(Skill.AllExtendeds);
            for (int i = 0; i < G_allextendedTemp.Count; i++)
            {
                if (G_allextendedTemp[i] != null)
                {
                    yield return BattleSystem.instance.StartCoroutine(G_allextendedTemp[i].DrawAction());
                }
            }
        }

        foreach (IP_Draw Temp in BattleSystem.instance.IReturn<IP_Draw>())
        {
            if (Temp != null)
            {
                yield return BattleSystem.instance.StartCoroutine(Temp.Draw(Skill, NotDraw));
            }
        }

        yield return DrawCheck();
        yield return null;
    }

    public IEnumerator UsedDeckToDeck()
    {
        yield return new WaitForSeconds(0.2f);
        BattleSystem.instance.GetComponent<EventSounds>().ReceiveEvent("CodePlay", Vector3.zero);
        for (int i = 0; i < Skills_UsedDeck.Count; i++)
        {
            // The removal inside _UsedDeckToDeck is relied on to stop the loop. A card that cannot
            // be removed would loop forever.
            yield return BattleSystem.instance.StartCoroutine(_UsedDeckToDeck(Skills_UsedDeck[i]));
            // the skill was removed from the used deck, so we stay on the same index
            i = i - 1;
        }

        // Cards coming back from the used deck join whatever is still in the deck, and the whole
        // deck is shuffled together.
        Skills_Deck = Shuffle(Skills_Deck);
        yield return new WaitForSeconds(0.4f);

    }

    public IEnumerator _UsedDeckToDeck(Skill ToSkill)
    {
        Skills_Deck.Add(ToSkill);
        Skills_UsedDeck.Remove(ToSkill);
        DeckInputAni();

        yield return new WaitForSeconds(0.04f);
    }
    #region Update

    public void Update()
    {
        SkillParticle.BarrierCheck();

        CheckFullHand();

        foreach (Skill Temp in Skills)
        {
            foreach (Skill_Extended extended in Temp.AllExtendeds)
            {
                extended.TickUpdate();
            }
        }

        // Lucy's buffs are all ticked first, then checked. When AfterCheck is true, the buff is
        // assumed to have removed itself.
        for (int i = 0; i < LucyChar.Buffs.Count; i++)
        {
            LucyChar.Buffs[i].FixedUpdate();
        }

        for (int i = 0; i < LucyChar.Buffs.Count; i++)
        {
            if (LucyChar.Buffs[i].AfterCheck())
            {
                i--;
            }
        }

        // This null check comes too late to matter, since LucyChar.Buffs is read above.
        if (LucyChar != null)
        {
            (LucyChar as BattleAlly).BuffUIUpdate();
        }
    }
    public virtual void OneUpdate()
    {

        //for animation
        foreach (BattleChar C in AliveChars)
        {
            if (C.ActionCount >= 1)
            {
                C.GetComponent<Animator>().SetBool("TurnOn", true);
            }
            else
            {
                C.GetComponent<Animator>().SetBool("TurnOn", false);
            }
        }

    }
    #endregion 

    #region Skill effects


    //this is for the buff tooltips
    public static IEnumerator SkillShow(Skill skill)
    {
        GameObject Temptooltip = ToolTipWindow.SkillToolTip(BattleSystem.instance.ActWindow.ItemSkillView, skill, skill.Master as BattleAlly, 0, 1, true, true, false);
        Temptooltip.transform.SetParent(BattleSystem.instance.ActWindow.ItemSkillView);

        yield return BattleSystem.instance.StartCoroutine(BattleSystem.instance.WaitForSecondSkip(1.5f));
        GameObject.Destroy(Temptooltip);
    }


    // uses the skill on a random valid target
    public static void SkillRandomUse(BattleChar BChar, Skill skill, bool Debuff = false, bool Quick = false, bool UseButton = true)
    {
        //skill free use, and check if we can use the skill
        skill.FreeUse = true;
        // FreeUse is on only while Terms is checked, so cost does not block the check. If any
        // extended refuses, the skill tooltip is shown and nothing is used.
        foreach (Skill_Extended extended in skill.AllExtendeds)
        {
            if (extended.Terms() == false)
            {
                BattleSystem.DelayInput(SkillShow(skill));
                skill.FreeUse = false;
                return;
            }
        }
        skill.FreeUse = false;

        // Detecting a skill which doesnt target anyone in specific. Generalizes it so the TargetTypeInfo will only be used on the last skill taht is passed in the forceaction function

        if (skill.MySkill.Target.Key == GDEItemKeys.s_targettype_allskill || skill.MySkill.Target.Key == GDEItemKeys.s_targettype_skill)
        {
            List<Skill> TempSkillList = new List<Skill>();
            TempSkillList.AddRange(BChar.MyTeam.Skills);
            // The skill cannot choose itself. Its extendeds also remove other hand cards they
            // exclude. An empty result does nothing, with no tooltip.
            TempSkillList.Remove(skill);

            foreach (Skill_Extended extended in skill.AllExtendeds)
            {
                for (int i = 0; i < TempSkillList.Count; i++)
                {
                    if (extended.SkillTargetSelectExcept(TempSkillList[i]))
                    {
                        TempSkillList.RemoveAt(i);
                        i--;
                    }
                }
            }
            if (TempSkillList.Count == 0)
            {
                return;
            }
            else
            {
                BattleSystem.DelayInput(BattleSystem.instance.ForceAction(skill, null, UseButton, Debuff, Quick, TempSkillList.Random()));
            }
        }
        //Misc target type
        else if (skill.MySkill.Target.Key == GDEItemKeys.s_targettype_Misc)
        {
            // Misc skills pass themselves as the skill target.
            BattleSystem.DelayInput(BattleSystem.instance.ForceAction(skill, null, UseButton, Debuff, Quick, skill));
        }
        //character target type
        else
        {
            int Doubletime = 0;
            while (true)
            {
                Doubletime++;
                // Random tries are capped at 100. If none of them picks a selectable character,
                // the skill is silently not used.
                BattleChar ranC = BattleSystem.instance.GetGlobalChar().Random();
                if (BattleSystem.IsSelect(ranC, skill))
                {
                    BattleSystem.DelayInput(BattleSystem.instance.ForceAction(skill, ranC, UseButton, Debuff, Quick, null));
                    break;
                }
                if (Doubletime >= 100)
                {
                    break;
                }
            }
        }
    }
    #endregion
}
