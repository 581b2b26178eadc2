using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using GameDataEditor;
using I2.Loc;

/// <summary>
/// Runs a battle in the Battle scene: builds both teams from the party and the enemy queue given to
/// FieldSystem.BattleStart, runs the player turn, the enemy casts and the turn end, calls the hooks
/// of every buff, passive, item and skill extension at those moments, and ends the battle with the
/// reward (win) or the game-over loop (loss).
/// </summary>
public class BattleSystem : MonoBehaviour
{
    public static BattleSystem instance;

    #region Scene parts
    public BattleActWindow ActWindow;
    public GameObject CardView;
    public Transform Deck;
    public GameObject EffectView;
    public GameObject SkillName;
    public GameObject SkillGroup;
    public GameObject MonsterPos;
    public GameObject AllyAllHit;
    public Transform AllyPos;
    public Transform LucyBuffAlign;
    public GameObject MainUICanvas;
    public BattleCamera battlecamera;
    public GameObject ObjectCamera;
    public BattleMap _BattleMapSc;
    public BattleCharScriptOut ScriptOut;
    public TimeScale timescale;
    public LucyM lucyM;
    public Quaternion CamInit;
    // The object every enemy is built on (its BattleEnemy, UI and position parts).
    public GameObject EnemyObject;
    #endregion

    #region Battle state
    public BattleTeam AllyTeam;
    public EnemyTeam EnemyTeam;
    public int TurnNum;
    public int FogTurn;
    public bool BossBattle;
    public bool CurseBattle;
    public bool BattleEndBool;
    // True while the enemies act; the act window is closed meanwhile.
    public bool EnemyCheck;
    public bool TargetSelecting;
    public bool WasteMode;
    public bool ItemSelect;
    public bool ListWait;
    public bool PauseManual;
    public Skill SelectedSkill;
    public BattleAlly ActionAlly;
    public ItemBase UseingItem;
    public List<CastingSkill> CastSkills = new List<CastingSkill>();
    public List<CastingSkill> EnemyCastSkills = new List<CastingSkill>();
    public List<CastingSkill> SaveSkill = new List<CastingSkill>();
    public List<BattleLog> BattleLogs = new List<BattleLog>();
    public List<object> BattleValues = new List<object>();
    public List<ItemBase> Reward = new List<ItemBase>();
    public List<SkillParticle> G_Particle = new List<SkillParticle>();
    // Effects that must run one after another; DelayInput adds to it.
    public List<IEnumerator> EffectDelays = new List<IEnumerator>();
    private List<IEnumerator> EffectDelaysAfter = new List<IEnumerator>();
    private bool _DelaywaitFlag;
    private GDEEnemyQueueData Queue;
    private int WaveNum = 1;
    #endregion

    public List<BattleAlly> AllyList
    {
        get
        {
            List<BattleAlly> list = new List<BattleAlly>();
            if (AllyTeam != null)
            {
                foreach (BattleChar battleChar in AllyTeam.Chars)
                {
                    if (battleChar is BattleAlly)
                    {
                        list.Add(battleChar as BattleAlly);
                    }
                }
            }
            return list;
        }
    }

    public List<BattleEnemy> EnemyList
    {
        get
        {
            List<BattleEnemy> list = new List<BattleEnemy>();
            if (EnemyTeam != null)
            {
                foreach (BattleChar battleChar in EnemyTeam.Chars)
                {
                    if (battleChar != null && !battleChar.IsDead && battleChar is BattleEnemy)
                    {
                        list.Add(battleChar as BattleEnemy);
                    }
                }
            }
            return list;
        }
    }

    public BattleChar DummyChar
    {
        get
        {
            return AllyTeam.DummyChar;
        }
    }

    public List<SkillParticle> Particles
    {
        get
        {
            G_Particle.RemoveAll((SkillParticle p) => p == null);
            return G_Particle;
        }
    }

    public bool DelayWait
    {
        get
        {
            return EffectDelays.Count != 0 || EffectDelaysAfter.Count != 0 || _DelaywaitFlag;
        }
    }

    #region Effect queue
    public static void DelayInput(IEnumerator corutin)
    {
        instance.EffectDelays.Add(corutin);
    }

    // Runs after everything already queued and everything DelayInput adds meanwhile.
    public static void DelayInputAfter(IEnumerator corutin)
    {
        instance.EffectDelaysAfter.Add(corutin);
    }

    private IEnumerator NextDelay()
    {
        if (EffectDelays.Count != 0)
        {
            return EffectDelays.Dequeue();
        }
        return EffectDelaysAfter.Dequeue();
    }

    private IEnumerator EffectDelaysCo()
    {
        while (true)
        {
            if (EffectDelays.Count != 0 || EffectDelaysAfter.Count != 0)
            {
                IEnumerator corutin = NextDelay();
                _DelaywaitFlag = true;
                if (corutin != null)
                {
                    yield return StartCoroutine(corutin);
                }
                _DelaywaitFlag = false;
            }
            else
            {
                yield return null;
            }
        }
    }

    /// <summary>
    /// Waits until the queued effects and the particles are done. Inside a queued effect the queue
    /// waits on the caller, so the pending effects are run here, in order.
    /// </summary>
    private IEnumerator WaitEffects(bool Inside)
    {
        while (true)
        {
            if (Inside && (EffectDelays.Count != 0 || EffectDelaysAfter.Count != 0))
            {
                IEnumerator corutin = NextDelay();
                if (corutin != null)
                {
                    yield return StartCoroutine(corutin);
                }
            }
            else if ((!Inside && DelayWait) || Particles.Count != 0)
            {
                yield return null;
            }
            else
            {
                break;
            }
        }
    }

    private IEnumerator WaitParticles()
    {
        while (Particles.Count != 0)
        {
            yield return null;
        }
    }

    public IEnumerator Wait(float Second)
    {
        yield return new WaitForSeconds(Second);
    }

    public IEnumerator WaitForSecondSkip(float Second)
    {
        float time = 0f;
        while (time < Second)
        {
            if (Input.GetMouseButtonDown(0))
            {
                break;
            }
            time += Time.deltaTime;
            yield return null;
        }
    }
    #endregion

    private void Awake()
    {
        instance = this;
        AllyTeam = new BattleTeam();
        EnemyTeam = new EnemyTeam();
        StartCoroutine(EffectDelaysCo());
    }

    private void Start()
    {
        StartCoroutine(BattleStartCo());
    }

    private void Update()
    {
        if (AllyTeam != null && AllyTeam.LucyChar != null && !BattleEndBool)
        {
            AllyTeam.Update();
        }
    }

    #region Start
    private IEnumerator BattleStartCo()
    {
        Queue = new GDEEnemyQueueData(PlayData.BattleQueue);
        CurseBattle = PlayData.BattleCurse;
        FogTurn = Queue.CustomeFogTurn;
        if (FogTurn == 0 && StageSystem.instance != null && StageSystem.instance.StageData != null)
        {
            FogTurn = StageSystem.instance.StageData.DefultFogTurn;
        }
        if (FogTurn == 0)
        {
            // No fog turn in the data: the fog never comes.
            FogTurn = 9999;
        }
        foreach (GDEEnemyData data in Queue.Enemys)
        {
            if (data.Boss)
            {
                BossBattle = true;
            }
        }

        // The allies look at Lucy's buffs while they wake up, so she is on the team before them
        // (AllyTeam.init finishes her set-up).
        if (PlayData.BattleLucyObject == null)
        {
            PlayData.BattleLucyObject = new GameObject("BattleDummyObject");
            PlayData.BattleLucyObject.AddComponent<BattleAlly>();
        }
        AllyTeam.LucyAlly = PlayData.BattleLucyObject.GetComponent<BattleAlly>();
        foreach (Character character in PlayData.TSavedata.Party)
        {
            CreatAlly(character);
        }
        AllyTeam.init(null);
        EnemyTeam.init(null);
        SpawnEnemies(Queue.Enemys, Queue.Pos, Queue.UseCustomPosition);
        EnemyTeam.UpdateEnemyList();

        foreach (IP_BattleStart_Ones ip_BattleStart_Ones in IReturn<IP_BattleStart_Ones>())
        {
            ip_BattleStart_Ones.BattleStart(this);
        }
        yield return StartCoroutine(WaitEffects(false));
        // The teams cache their living members once a frame, and the allies joined after this frame's list was made:
        // the first turn (its draw and action counts) starts on the next frame.
        yield return null;
        yield return StartCoroutine(PlayerTurn());
    }

    private BattleAlly CreatAlly(Character character)
    {
        GameObject prefab = new GDECharacterData(character.KeyData).BattleChar;
        GameObject obj = prefab != null ? Instantiate(prefab, AllyPos) : new GameObject(character.KeyData);
        obj.name = character.KeyData;
        BattleAlly ally = obj.GetComponent<BattleAlly>();
        if (ally == null)
        {
            ally = obj.AddComponent<BattleAlly>();
        }
        ally.MyTeam = AllyTeam;
        ally.init(character, this);
        return ally;
    }

    private void SpawnEnemies(List<GDEEnemyData> Enemys, List<Vector3> Pos, bool CustomPos)
    {
        for (int i = 0; i < Enemys.Count; i++)
        {
            if (CustomPos && Pos != null && Pos.Count > i)
            {
                CreatEnemy(Enemys[i].Key, Pos[i], false, false);
            }
            else
            {
                CreatEnemy(Enemys[i].Key, AutoPos(), false, false);
            }
        }
    }

    // The next free slot in the enemy line.
    private Vector3 AutoPos()
    {
        int num = EnemyList.Count;
        return new Vector3(-6f + 4f * num, 0f, 0f);
    }

    /// <summary>
    /// Puts an enemy into the battle at Pos. A Summon comes in mid-battle and picks its actions
    /// at once.
    /// </summary>
    public BattleEnemy CreatEnemy(string key, Vector3 Pos, bool Summon, bool Boss)
    {
        GameObject obj = EnemyObject != null ? Instantiate(EnemyObject) : new GameObject(key);
        obj.name = key;
        BattleEnemy enemy = obj.GetComponent<BattleEnemy>();
        if (enemy == null)
        {
            enemy = obj.AddComponent<BattleEnemy>();
        }
        enemy.MyTeam = EnemyTeam;
        enemy.BattleInfo = this;
        enemy.init(new GDEEnemyData(key), this);
        if (Boss)
        {
            enemy.Boss = true;
        }
        if (enemy.PosObject != null)
        {
            enemy.PosObject.transform.localPosition = Pos;
            enemy.PosObject.name = key;
        }
        foreach (IP_EnemyAwake ip_EnemyAwake in IReturn<IP_EnemyAwake>())
        {
            ip_EnemyAwake.EnemyAwake(enemy);
        }
        if (Summon && !EnemyCheck)
        {
            enemy.ActionCount = 1 + enemy.Info.PlusActCount.Count;
            enemy.NewTurn();
        }
        return enemy;
    }

    public IEnumerator NewEnemy(string QueueKey)
    {
        GDEEnemyQueueData queue = new GDEEnemyQueueData(QueueKey);
        List<Vector3> pos = queue.Pos;
        for (int i = 0; i < queue.Enemys.Count; i++)
        {
            CreatEnemy(queue.Enemys[i].Key, (queue.UseCustomPosition && pos != null && pos.Count > i) ? pos[i] : AutoPos(), true, false);
            yield return new WaitForSeconds(0.1f);
        }
        EnemyTeam.UpdateEnemyList();
    }

    public IEnumerator NewEnemyAutoPos(string EnemyKey)
    {
        CreatEnemy(EnemyKey, AutoPos(), true, false);
        EnemyTeam.UpdateEnemyList();
        yield return new WaitForSeconds(0.1f);
    }

    public void EnemyQueue(string QueueKey)
    {
        StartCoroutine(NewEnemy(QueueKey));
    }

    /// <summary>
    /// Queued whenever an enemy dies: brings the next wave in when the current one is gone, or wins
    /// the battle when no wave is left.
    /// </summary>
    public IEnumerator WavePrestart()
    {
        if (BattleEndBool || EnemyTeam.GetAliveChars().Count != 0)
        {
            yield break;
        }
        List<GDEEnemyData> wave = null;
        if (WaveNum == 1 && Queue.Wave2 != null && Queue.Wave2.Count != 0)
        {
            wave = Queue.Wave2;
        }
        else if (WaveNum <= 2 && Queue.Wave3 != null && Queue.Wave3.Count != 0)
        {
            wave = Queue.Wave3;
            WaveNum = 2;
        }
        if (wave == null)
        {
            yield return StartCoroutine(BattleWin());
            yield break;
        }
        WaveNum++;
        yield return new WaitForSeconds(0.5f);
        EnemyCastSkills.Clear();
        foreach (GDEEnemyData data in wave)
        {
            CreatEnemy(data.Key, AutoPos(), true, false);
        }
        EnemyTeam.UpdateEnemyList();
    }
    #endregion

    #region Hooks and lookups
    /// <summary>
    /// Every character in the battle (both teams, the dead too).
    /// </summary>
    public List<BattleChar> GetGlobalChar()
    {
        List<BattleChar> list = new List<BattleChar>();
        foreach (BattleChar battleChar in AllyTeam.Chars)
        {
            if (battleChar != null)
            {
                list.Add(battleChar);
            }
        }
        foreach (BattleChar battleChar2 in EnemyTeam.Chars)
        {
            if (battleChar2 != null)
            {
                list.Add(battleChar2);
            }
        }
        return list;
    }

    /// <summary>
    /// Every hook of type T in the battle: the sources each living character (and Lucy) sees, each
    /// once, nulls left out.
    /// </summary>
    public List<T> IReturn<T>() where T : class
    {
        List<T> list = new List<T>();
        List<BattleChar> chars = new List<BattleChar>();
        chars.AddRange(AllyTeam.GetAliveChars());
        if (AllyTeam.LucyChar != null)
        {
            chars.Add(AllyTeam.LucyChar);
        }
        chars.AddRange(EnemyTeam.GetAliveChars());
        foreach (BattleChar battleChar in chars)
        {
            foreach (T item in battleChar.IReturn<T>(null))
            {
                if (item != null && !list.Contains(item))
                {
                    list.Add(item);
                }
            }
        }
        return list;
    }

    public T GetBattleValue<T>() where T : class, new()
    {
        foreach (object value in BattleValues)
        {
            if (value is T)
            {
                return value as T;
            }
        }
        T temp = new T();
        BattleValues.Add(temp);
        return temp;
    }

    public IEnumerator LogUpdate(BattleChar User, Skill skill, List<BattleChar> Targets)
    {
        BattleLog log = new BattleLog();
        log.UsedSkill = skill;
        log.WhoUse = User;
        log.Turn = TurnNum;
        if (Targets != null)
        {
            log.Targets = new List<BattleChar>(Targets);
        }
        BattleLogs.Add(log);
        yield break;
    }
    #endregion

    #region Targets
    private static bool SameSide(BattleChar Char, Skill skill)
    {
        bool userAlly = skill.Master == null || skill.Master.Info.Ally;
        return Char.Info.Ally == userAlly;
    }

    /// <summary>
    /// Whether Char may be picked as the target of skill.
    /// </summary>
    public static bool IsSelect(BattleChar Char, Skill skill)
    {
        if (Char == null || skill == null || skill.MySkill == null)
        {
            return false;
        }
        string key = skill.MySkill.Target.Key;
        bool same = SameSide(Char, skill);
        bool result;
        if (key == GDEItemKeys.s_targettype_deathally)
        {
            result = same && Char.IsDead;
        }
        else if (Char.IsDead)
        {
            result = false;
        }
        else if (key == GDEItemKeys.s_targettype_enemy || key == GDEItemKeys.s_targettype_enemy_PlusRandom || key == GDEItemKeys.s_targettype_random_enemy || key == GDEItemKeys.s_targettype_all_enemy)
        {
            result = !same && !Char.GetStat.Vanish;
            if (result && Char is BattleEnemy && (Char as BattleEnemy).TauntNoTarget && !skill.IgnoreTaunt && key != GDEItemKeys.s_targettype_all_enemy)
            {
                result = false;
            }
        }
        else if (key == GDEItemKeys.s_targettype_ally || key == GDEItemKeys.s_targettype_all_ally)
        {
            result = same;
        }
        else if (key == GDEItemKeys.s_targettype_otherally)
        {
            result = same && Char != skill.Master;
        }
        else if (key == GDEItemKeys.s_targettype_self)
        {
            result = Char == skill.Master;
        }
        else if (key == GDEItemKeys.s_targettype_all || key == GDEItemKeys.s_targettype_all_onetarget)
        {
            result = true;
        }
        else if (key == GDEItemKeys.s_targettype_all_other)
        {
            result = Char != skill.Master;
        }
        else
        {
            result = false;
        }
        if (result)
        {
            foreach (Skill_Extended extended in skill.AllExtendeds)
            {
                if (extended.TargetSelectExcept(Char))
                {
                    return false;
                }
            }
        }
        return result;
    }

    /// <summary>
    /// The characters a skill aimed at Target hits (all of a side for the all-types, one random
    /// enemy for random_enemy, Target and a second enemy for enemy_PlusRandom).
    /// </summary>
    public List<BattleChar> SkillTargetReturn(Skill skill, BattleChar Target, BattleChar TargetPlus)
    {
        foreach (Skill_Extended extended in skill.AllExtendeds)
        {
            List<BattleChar> special = extended.Special_Target();
            if (special != null)
            {
                return special;
            }
        }
        string key = skill.MySkill.Target.Key;
        bool userAlly = skill.Master == null || skill.Master.Info.Ally;
        List<BattleChar> own = userAlly ? AllyTeam.GetAliveChars() : EnemyTeam.GetAliveChars();
        List<BattleChar> other = userAlly ? EnemyTeam.GetAliveChars() : AllyTeam.GetAliveChars();
        List<BattleChar> list = new List<BattleChar>();
        if (key == GDEItemKeys.s_targettype_all_enemy)
        {
            list.AddRange(other);
        }
        else if (key == GDEItemKeys.s_targettype_all_ally)
        {
            list.AddRange(own);
        }
        else if (key == GDEItemKeys.s_targettype_all)
        {
            list.AddRange(own);
            list.AddRange(other);
        }
        else if (key == GDEItemKeys.s_targettype_all_other)
        {
            list.AddRange(own);
            list.AddRange(other);
            list.Remove(skill.Master);
        }
        else if (key == GDEItemKeys.s_targettype_self)
        {
            list.Add(skill.Master);
        }
        else if (key == GDEItemKeys.s_targettype_random_enemy)
        {
            List<BattleChar> selectable = other.FindAll((BattleChar c) => IsSelect(c, skill));
            if (selectable.Count != 0)
            {
                list.Add(selectable.Random());
            }
        }
        else
        {
            if (Target != null)
            {
                list.Add(Target);
            }
            if (key == GDEItemKeys.s_targettype_enemy_PlusRandom)
            {
                if (TargetPlus == null || TargetPlus.IsDead)
                {
                    List<BattleChar> rest = other.FindAll((BattleChar c) => c != Target);
                    TargetPlus = rest.Count != 0 ? rest.Random() : Target;
                }
                if (TargetPlus != null)
                {
                    list.Add(TargetPlus);
                }
            }
        }
        return list;
    }

    public BattleChar GetRandomUse(BattleChar User, Skill skill)
    {
        List<BattleChar> list = GetGlobalChar().FindAll((BattleChar c) => IsSelect(c, skill));
        if (list.Count == 0)
        {
            return null;
        }
        return list.Random();
    }

    // Target types that need no pick: the skill goes off as soon as it is chosen.
    private static bool NoTargetPick(string key)
    {
        return key == GDEItemKeys.s_targettype_all_enemy || key == GDEItemKeys.s_targettype_all_ally || key == GDEItemKeys.s_targettype_all || key == GDEItemKeys.s_targettype_all_other || key == GDEItemKeys.s_targettype_self || key == GDEItemKeys.s_targettype_random_enemy;
    }

    /// <summary>
    /// The player chose a skill: skills that need a target wait for a click on one
    /// (SkillTargetAdd), the others are used at once.
    /// </summary>
    public void TargetSelect(Skill skill, BattleChar User)
    {
        SelectedSkill = skill;
        ActionAlly = User as BattleAlly;
        string key = skill.MySkill.Target.Key;
        if (key == GDEItemKeys.s_targettype_Misc)
        {
            SkillTargetAdd(skill);
        }
        else if (NoTargetPick(key))
        {
            TargetSelecting = false;
            DelayInput(PlayerAction(skill, User, null));
        }
        else
        {
            TargetSelecting = true;
            // The marker starts on the first character the skill may pick; keys move it (E/Space picks).
            BattleChar first = GetGlobalChar().Find((BattleChar c) => !c.Info.Ally && IsSelect(c, skill)) ?? GetGlobalChar().Find((BattleChar c) => IsSelect(c, skill));
            if (first != null)
            {
                TargetSelects.OneTarget(first);
                first.PointerEnter();
            }
        }
    }

    public void SkillTargetAdd(BattleChar Target)
    {
        if (SelectedSkill == null || !IsSelect(Target, SelectedSkill))
        {
            return;
        }
        TargetSelects.Clear();
        TargetSelecting = false;
        DelayInput(PlayerAction(SelectedSkill, Target, null));
    }

    public void SkillTargetAdd(Skill TargetSkill)
    {
        if (SelectedSkill == null)
        {
            return;
        }
        TargetSelecting = false;
        DelayInput(PlayerAction(SelectedSkill, null, TargetSkill));
    }

    public void TargetSelectCancel()
    {
        TargetSelects.Clear();
        TargetSelecting = false;
        SelectedSkill = null;
        ActionAlly = null;
        ItemSelect = false;
        UseingItem = null;
    }

    public void CastTargetView(CastingSkill Cast)
    {
        if (Cast != null && Cast.Target != null)
        {
            Cast.Target.TargetLook();
        }
    }

    /// <summary>
    /// Opens the skill picker over the battle and waits until it is closed.
    /// </summary>
    public static IEnumerator I_OtherSkillSelect(List<Skill> Skills, SkillButton.SkillClickDel Del, string Desc, bool back = false, bool ManaView = true, bool HideButtonView = true)
    {
        if (Skills == null || Skills.Count == 0)
        {
            yield break;
        }
        SelectSkillList list = SelectSkillList.NewSelectSkillList(back, Desc, Skills, Del, ManaView, HideButtonView);
        while (list != null && list.gameObject != null && list.gameObject.activeInHierarchy)
        {
            yield return null;
        }
    }
    #endregion

    #region Player actions
    /// <summary>
    /// A skill played by the player from the hand (or a basic skill): a counting skill goes into
    /// the cast queue, any other is used now; then the action is settled (ActAfter).
    /// </summary>
    private IEnumerator PlayerAction(Skill skill, BattleChar Target, Skill TargetSkill)
    {
        TargetSelecting = false;
        if (BattleEndBool)
        {
            yield break;
        }
        foreach (Skill_Extended extended in skill.AllExtendeds.ToArray())
        {
            extended.SkillUseHand();
            if (!skill.FreeUse)
            {
                extended.SkillUseHandNotFree();
            }
        }
        foreach (IP_SkillUseHand_Team ip_SkillUseHand_Team in IReturn<IP_SkillUseHand_Team>())
        {
            ip_SkillUseHand_Team.SKillUseHand_Team(skill);
        }
        if (skill.Counting >= 1 && !skill.IsNowCasting && skill.Master is BattleAlly && skill.MyButton != null)
        {
            CastingSkill cast = new CastingSkill();
            cast.skill = skill;
            cast.Usestate = skill.Master;
            cast.Target = Target;
            cast.SkillTarget = TargetSkill;
            cast._CastSpeed = skill.Counting;
            (skill.Master as BattleAlly).UseSkillAfter(skill);
            skill.IsNowCasting = true;
            AllyTeam.Skills.Remove(skill);
            cast.CastButton = skill.MyButton;
            skill.MyButton.InputData(skill, cast);
            if (ActWindow != null && ActWindow.CastingGroup != null && skill.MyButton.transform.parent != null)
            {
                skill.MyButton.transform.parent.SetParent(ActWindow.CastingGroup.transform);
            }
            CastSkills.Add(cast);
        }
        else
        {
            yield return StartCoroutine(ActionUse(skill, Target, true, false, TargetSkill));
        }
        yield return StartCoroutine(ActAfter());
    }

    /// <summary>
    /// Uses skill now on Target (or on TargetSkill for the skill-targeting types). With UseButton
    /// the card leaves the hand as used. Quick does not wait for the skill's effects. Debuff turns
    /// the skill on its user's own side (an enemy's doing): its hits there count as attacks.
    /// </summary>
    public IEnumerator ForceAction(Skill skill, BattleChar Target, bool UseButton = true, bool Debuff = false, bool Quick = false, Skill TargetSkill = null)
    {
        if (skill == null)
        {
            yield break;
        }
        skill.ForceAction = true;
        skill.TeamAttack |= Debuff;
        yield return StartCoroutine(ActionUse(skill, Target, UseButton, Quick, TargetSkill));
    }

    private IEnumerator ActionUse(Skill skill, BattleChar Target, bool UseButton, bool Quick, Skill TargetSkill)
    {
        if (skill == null || BattleEndBool)
        {
            yield break;
        }
        BattleChar user = skill.Master;
        if (user == null)
        {
            user = DummyChar;
            skill.Master = user;
        }
        string key = skill.MySkill.Target.Key;
        if (key == GDEItemKeys.s_targettype_Misc)
        {
            if (user is BattleAlly)
            {
                (user as BattleAlly).UseSkillAfter(skill);
            }
            user.UseSkill(skill);
            user.SelfEffect(skill);
        }
        else if (key == GDEItemKeys.s_targettype_skill || key == GDEItemKeys.s_targettype_allskill || key == GDEItemKeys.s_targettype_choiceskill)
        {
            List<Skill> targets = new List<Skill>();
            if (key == GDEItemKeys.s_targettype_allskill)
            {
                targets.AddRange(user.MyTeam.Skills);
                targets.Remove(skill);
            }
            else if (TargetSkill != null)
            {
                targets.Add(TargetSkill);
            }
            user.UseSkill(skill, targets);
        }
        else
        {
            if (Target == null || (Target.IsDead && key != GDEItemKeys.s_targettype_deathally))
            {
                Target = NoTargetPick(key) ? user : GetRandomUse(user, skill);
            }
            List<BattleChar> targets = SkillTargetReturn(skill, Target, null);
            if (targets.Count == 0)
            {
                yield break;
            }
            user.UseSkill(skill, targets);
        }
        if (UseButton && skill.MyButton != null)
        {
            skill.MyButton.UseWaste();
        }
        else if (UseButton && skill.OriginalSelectSkill != null && skill.OriginalSelectSkill.MyButton != null)
        {
            // A skill picked from a choice card uses up the card that offered it.
            skill.OriginalSelectSkill.MyButton.UseWaste();
        }
        if (!Quick)
        {
            yield return StartCoroutine(WaitParticles());
        }
    }

    public IEnumerator SkillRandomUseIenum(BattleChar User, Skill skill, bool Debuff = false, bool Quick = false, bool UseButton = true)
    {
        BattleTeam.SkillRandomUse(User, skill, Debuff, Quick, UseButton);
        yield break;
    }

    /// <summary>
    /// Settles a player action: waits for its effects, fires the casts that came due, checks the
    /// battle's end.
    /// </summary>
    public IEnumerator ActAfter()
    {
        yield return StartCoroutine(WaitParticles());
        SelectedSkill = null;
        ActionAlly = null;
        ItemSelect = false;
        if (EndCheck())
        {
            yield break;
        }
        yield return StartCoroutine(EnemyTurn(false));
    }

    /// <summary>
    /// An ally cast whose count ran out: used on its target, then the card goes to the used deck.
    /// At the turn's end it runs outside the effect queue and waits for the effects it queued;
    /// within the turn it runs inside a queued effect, so those effects are run here, in order.
    /// </summary>
    public IEnumerator AllyCastingSkillUse(CastingSkill Cast, bool TurnEnd)
    {
        CastSkills.Remove(Cast);
        SaveSkill.Remove(Cast);
        if (Cast.Usestate == null || Cast.Usestate.IsDead)
        {
            yield break;
        }
        if (Cast.Target != null && Cast.Target.IsDead && Cast.skill.MySkill.Target.Key != GDEItemKeys.s_targettype_deathally)
        {
            Cast.Target = GetRandomUse(Cast.Usestate, Cast.skill);
        }
        Cast.Use();
        yield return StartCoroutine(WaitEffects(!TurnEnd));
        Cast.skill.IsNowCasting = false;
        if (!Cast.skill.isExcept && !Cast.skill.Disposable && Cast.skill.MyTeam != null)
        {
            Cast.skill.MyTeam.Skills_UsedDeck.Add(Cast.skill);
        }
        if (Cast.CastButton != null)
        {
            Cast.CastButton.Remove();
        }
        Cast.skill.MyButton = null;
    }

    public IEnumerator EnemyCounterAttack(CastingSkill Cast)
    {
        if (Cast == null || Cast.Usestate == null || Cast.Usestate.IsDead)
        {
            yield break;
        }
        Cast.Use();
        yield return StartCoroutine(WaitParticles());
    }

    /// <summary>
    /// An ally cast landing on enemies: once its particles are done, the camera shakes with the blow.
    /// </summary>
    public IEnumerator AttackScene(List<BattleChar> Targets)
    {
        yield return StartCoroutine(WaitParticles());
        if (Camera.main != null && Targets.Exists((BattleChar c) => c != null && !c.IsDead))
        {
            Camera.main.GetComponent<Shake>().ShakeEndbled(10f, 10f, 10);
        }
    }
    #endregion

    #region Enemy casts and turns
    public void EnemyCastEnqueue(BattleEnemy Enemy, Skill skill, List<BattleChar> Targets, int CastSpeed)
    {
        CastingSkill cast = new CastingSkill();
        cast.skill = skill;
        cast.Usestate = Enemy;
        if (Targets != null && Targets.Count != 0)
        {
            cast.Target = Targets[0];
            if (skill.MySkill.Target.Key == GDEItemKeys.s_targettype_enemy_PlusRandom && Targets.Count >= 2)
            {
                cast.TargetPlus = Targets[1];
            }
        }
        cast.CastSpeed = CastSpeed;
        EnemyCastSkills.Add(cast);
        foreach (Skill_Extended extended in skill.AllExtendeds)
        {
            extended.EnemyCastEnqueueInit();
        }
    }

    private IEnumerator EnemyCastUse(CastingSkill Cast)
    {
        EnemyCastSkills.Remove(Cast);
        if (Cast.Usestate == null || Cast.Usestate.IsDead || BattleEndBool)
        {
            yield break;
        }
        List<BattleChar> targets = Cast.TargetReturn();
        if (targets.Count == 0 || (Cast.Target != null && Cast.Target.IsDead))
        {
            List<BattleChar> picked = (Cast.Usestate as BattleEnemy).Ai.TargetSelect(Cast.skill);
            if (picked != null && picked.Count != 0)
            {
                Cast.Target = picked[0];
            }
        }
        foreach (IP_EnemyAttackScene ip_EnemyAttackScene in IReturn<IP_EnemyAttackScene>())
        {
            yield return StartCoroutine(ip_EnemyAttackScene.EnemyAttackScene(Cast.skill, Cast.TargetReturn()));
        }
        // An enemy acts through its own UseSkill (hooks, animation, particles), as a boss part does.
        BattleEnemy enemy = Cast.Usestate as BattleEnemy;
        List<BattleChar> hit = Cast.TargetReturn();
        // The allies' guards see the picked targets first and may change them in place (protection, counters).
        if (hit.Exists((BattleChar c) => c.Info.Ally))
        {
            foreach (IP_TargetedAlly ip_TargetedAlly in IReturn<IP_TargetedAlly>())
            {
                IEnumerator targeted = ip_TargetedAlly.Targeted(Cast.Usestate, hit, Cast.skill);
                if (targeted != null)
                {
                    yield return StartCoroutine(targeted);
                }
            }
        }
        if (enemy != null && hit.Count != 0 && Cast.skill.MySkill.Target.Key != GDEItemKeys.s_targettype_Misc && Cast.skill.MySkill.Target.Key != GDEItemKeys.s_targettype_skill)
        {
            enemy.SelectedSkill = Cast.skill;
            enemy.SaveTarget = hit;
            enemy.UseSkill();
        }
        else
        {
            Cast.Use();
        }
        yield return StartCoroutine(WaitParticles());
        yield return new WaitForSeconds(0.2f);
    }

    /// <summary>
    /// The enemies' (and the ally casts') moves. Within the player turn (TurnEnd false) only the
    /// casts whose count ran out go off; at the turn's end every cast goes off and the next round
    /// starts.
    /// </summary>
    public IEnumerator EnemyTurn(bool TurnEnd)
    {
        if (BattleEndBool)
        {
            yield break;
        }
        // Within the player turn this runs as part of a queued action; at the turn's end it does not.
        bool inside = _DelaywaitFlag;
        EnemyCheck = true;
        List<CastingSkill> due = new List<CastingSkill>();
        due.AddRange(CastSkills);
        due.AddRange(EnemyCastSkills);
        due.Sort((CastingSkill a, CastingSkill b) => a.CastSpeed.CompareTo(b.CastSpeed));
        foreach (CastingSkill cast in due)
        {
            if (BattleEndBool)
            {
                yield break;
            }
            if (!TurnEnd && cast.CastSpeed > 0)
            {
                continue;
            }
            if (CastSkills.Contains(cast))
            {
                yield return StartCoroutine(AllyCastingSkillUse(cast, TurnEnd));
            }
            else if (EnemyCastSkills.Contains(cast))
            {
                yield return StartCoroutine(EnemyCastUse(cast));
            }
            yield return StartCoroutine(WaitEffects(inside));
            if (EndCheck())
            {
                yield break;
            }
        }
        if (TurnEnd)
        {
            yield return StartCoroutine(RoundEnd());
        }
        else
        {
            EnemyCheck = false;
        }
    }

    /// <summary>
    /// The player ends the turn (Q or the end-turn button).
    /// </summary>
    public void TurnEnd()
    {
        if (BattleEndBool || EnemyCheck || DelayWait)
        {
            return;
        }
        TargetSelectCancel();
        foreach (IP_TurnEndButtonEnemy ip_TurnEndButtonEnemy in IReturn<IP_TurnEndButtonEnemy>())
        {
            ip_TurnEndButtonEnemy.TurnEndButtonEnemy();
        }
        foreach (IP_TurnEnd ip_TurnEnd in IReturn<IP_TurnEnd>())
        {
            ip_TurnEnd.TurnEnd();
        }
        foreach (BattleChar battleChar in GetGlobalChar())
        {
            if (!battleChar.IsDead)
            {
                battleChar.TurnEnd();
            }
        }
        StartCoroutine(EnemyTurn(true));
    }

    private IEnumerator RoundEnd()
    {
        yield return StartCoroutine(WaitEffects(false));
        AllyTeam.HandTurnCheck();
        // The enemies' buffs tick at the round's end; the allies' at the start of their turn.
        List<BattleChar> enemies = EnemyTeam.GetAliveChars();
        List<BattleChar.TickInfo> ticks = new List<BattleChar.TickInfo>();
        foreach (BattleChar enemy in enemies)
        {
            ticks.Add(enemy.TickDamageReturn());
        }
        for (int i = 0; i < enemies.Count; i++)
        {
            enemies[i].TickUpdate(ticks[i]);
            enemies[i].BattleUpdate();
        }
        yield return StartCoroutine(WaitEffects(false));
        if (EndCheck())
        {
            yield break;
        }
        yield return StartCoroutine(PlayerTurn());
    }

    /// <summary>
    /// A new round: the player team refills AP and draws, the turn hooks run, and the enemies pick
    /// their casts once the hand is drawn and marked.
    /// </summary>
    private IEnumerator PlayerTurn()
    {
        EnemyCheck = true;
        AllyTeam.MyTurn();
        // The round's number: 1 for the first (the team's refill above reads 0 there); the enemies pick by it.
        TurnNum++;
        foreach (IP_PlayerTurn ip_PlayerTurn in IReturn<IP_PlayerTurn>())
        {
            ip_PlayerTurn.Turn();
        }
        AllyTeam.NewTurn();
        yield return StartCoroutine(WaitEffects(false));
        // Once the hand is drawn (the hooks mark or add cards in it).
        foreach (IP_PlayerTurn_1 ip_PlayerTurn_ in IReturn<IP_PlayerTurn_1>())
        {
            ip_PlayerTurn_.Turn1();
        }
        EnemyTeam.NewTurn();
        foreach (IP_PlayerTurn_EnemyAfter ip_PlayerTurn_EnemyAfter in IReturn<IP_PlayerTurn_EnemyAfter>())
        {
            ip_PlayerTurn_EnemyAfter.PlayerTurn_EnemyAfter();
        }
        yield return StartCoroutine(WaitEffects(false));
        EnemyCheck = false;
        if (ActWindow != null)
        {
            ActWindow.On = true;
        }
        EndCheck();
    }
    #endregion

    #region Delayed effects
    /// <summary>
    /// A buff just added: its effect (the data's ally or enemy effect) comes out on its holder once,
    /// and unless the adder hid the string (Debuff false) its name rises over the holder.
    /// </summary>
    public IEnumerator BuffAddDelay(Buff buff, bool Debuff)
    {
        if (buff.BChar == null || buff.BChar.IsLucy || buff.DestroyBuff)
        {
            yield break;
        }
        GameObject effect = buff.BChar.Info.Ally ? buff.BuffData.AllyBuffEffect : buff.BuffData.EnemyBuffEffect;
        if (!buff.EffectOut && buff.BE == null && effect != null)
        {
            buff.BE = Instantiate(effect, buff.BChar.transform).GetComponent<BuffEffect>();
            buff.BE.transform.position = buff.BE.Head ? buff.BChar.GetTopPos() : buff.BChar.GetPos();
        }
        buff.EffectOut = true;
        if (Debuff)
        {
            buff.BChar.SimpleTextOut(buff.BuffData.Name);
        }
        yield return new WaitForSeconds(0.1f);
    }

    /// <summary>
    /// A buff that ends takes its effect off its holder.
    /// </summary>
    public IEnumerator BuffDeleteDelay(Buff buff, bool Debuff)
    {
        if (buff.BE != null)
        {
            buff.BE.OffEvent?.Invoke();
            Destroy(buff.BE.gameObject);
            buff.BE = null;
        }
        yield return new WaitForSeconds(0.1f);
    }

    /// <summary>
    /// A debuff its target resisted: the buff's name and the resist word rise over the target.
    /// </summary>
    public IEnumerator DebuffResist(Buff buff)
    {
        if (buff.BChar != null)
        {
            buff.BChar.SimpleTextOut(buff.BuffData.Name + " " + ScriptLocalization.UI_Battle.DebuffResist);
        }
        yield return new WaitForSeconds(0.1f);
    }

    /// <summary>
    /// An extension just put on a card in the hand: the card shows its particle before the next effect.
    /// </summary>
    public IEnumerator ExtendedSkillAddDelay(Skill skill)
    {
        foreach (Skill_Extended extended in skill.AllExtendeds)
        {
            extended.SkillParticleAdd();
        }
        yield return new WaitForSeconds(0.1f);
    }
    #endregion

    #region End
    /// <summary>
    /// Starts the win or the loss once a side has no one left standing; true when the battle ends.
    /// </summary>
    private bool EndCheck()
    {
        if (BattleEndBool)
        {
            return true;
        }
        if (AllyTeam.GetAliveChars().Count == 0)
        {
            StartCoroutine(BattleLose());
            return true;
        }
        if (EnemyTeam.GetAliveChars().Count == 0)
        {
            DelayInput(WavePrestart());
            return true;
        }
        return false;
    }

    public IEnumerator BossDeathCo(BattleEnemy Boss)
    {
        yield return new WaitForSeconds(1.5f);
        if (Boss != null)
        {
            Boss.DestroyObject();
        }
    }

    private IEnumerator BattleWin()
    {
        if (BattleEndBool)
        {
            yield break;
        }
        BattleEndBool = true;
        EnemyCheck = true;
        yield return StartCoroutine(WaitParticles());
        foreach (IP_BattleEnd ip_BattleEnd in IReturn<IP_BattleEnd>())
        {
            ip_BattleEnd.BattleEnd();
        }
        if (BossBattle)
        {
            SaveManager.NowData.statistics.BossKIllAdd(PlayData.BattleQueue);
            // The stage's boss won clears the stage (the way on opens) and uses up its object on the boss tile.
            if (StageSystem.instance != null)
            {
                StageSystem.instance.ClearBoss = true;
                if (StageSystem.instance.BossTile != null && StageSystem.instance.BossTile.TileEventObject != null)
                {
                    StageSystem.instance.BossTile.TileEventObject.Useless();
                }
            }
            // The boss of the last stage ends the run as a clear: the clear counts and the characters' unlocks.
            List<GDEStageData> stages = new GDEStageListData(GDEItemKeys.StageList_NomalStage).Stages;
            if (stages != null && stages.Count != 0 && PlayData.TSavedata.StageNum >= stages.Count - 1)
            {
                SaveManager.ClearUnlock();
                SaveManager.CharacterItemUnlock();
            }
        }
        List<ItemBase> items = new List<ItemBase>();
        items.AddRange(Reward);
        items.AddRange(InventoryManager.RewardKey(PlayData.BattleReward, false, true));
        yield return new WaitForSeconds(1f);
        if (FieldSystem.instance != null)
        {
            FieldSystem.instance.StartCoroutine(FieldSystem.instance.BattleEnd());
        }
        if (items.Count != 0)
        {
            InventoryManager.Reward(items);
        }
    }

    private IEnumerator BattleLose()
    {
        if (BattleEndBool)
        {
            yield break;
        }
        BattleEndBool = true;
        EnemyCheck = true;
        if (BossBattle)
        {
            foreach (IP_BossBattleLose ip_BossBattleLose in IReturn<IP_BossBattleLose>())
            {
                ip_BossBattleLose.BossLose();
            }
        }
        yield return new WaitForSeconds(1f);
        if (UIManager.inst != null)
        {
            UIManager.inst.StartCoroutine(PauseWindow.ReturnArk());
        }
    }
    #endregion
}
