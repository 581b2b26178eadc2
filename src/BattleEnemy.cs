/*
 * An enemy combatant in battle: init loads its data, sprite, animation, passives and AI, then the
 * enemy plans and fires skills and drives its on-screen feedback. Queued casts live in the shared
 * BattleSystem.instance.EnemyCastSkills list, and this class sees its own through SkillQueue.
 * NewTurn adds to that list with speeds from GetCastSpeed and the AI, and UIUpdate shows those
 * speeds as countdown badges. Targeting helpers sort enemies by screen x, let the player step
 * between selectable ones, and preview queued targets. init sets BattleInfo, Skills, Ai and the
 * custom UI object that the rest reads, so it must run first.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using GameDataEditor;
using UnityEngine.EventSystems;
using Spine.Unity;

public class BattleEnemy : BattleChar
{
    #region 적의 행동

    /// <summary>
    /// Rebuilt from the shared cast list on every read. Each access allocates a new list whose
    /// order follows EnemyCastSkills, and the loops below re-filter it on every index.
    /// </summary>
    public List<CastingSkill> SkillQueue
    {
        get {
            List<CastingSkill> Result = new List<CastingSkill>();
            foreach(var Casting in BattleSystem.instance.EnemyCastSkills)
            {
                if(Casting.Usestate == this)
                {
                    Result.Add(Casting);
                }
            }
            return Result;
        }
    }
    #region Skill

    #region Skill
    /// <summary>
    /// Chosen through SkillSelect, then fired at SaveTarget by UseSkill.
    /// </summary>
    public Skill SelectedSkill;
    /// <summary>
    /// init sets this to a random value between 1.1 and 2.5.
    /// </summary>
    public float CurrentSkillDelay;

    #endregion
    public float SkillDelay = 4f;
    public float ActMax;
    public float BeforeAct;
    public GameObject CharObject;
    public GameObject PosObject;
    public GameObject ActAlign;
    /// <summary>
    /// Bounds of the current sprite, set by init and ChangeSprite. GetPos, GetTopPos and the click
    /// collider are derived from it.
    /// </summary>
    public Bounds EnemyBounds;
    public BoxCollider2D SpriteCollider;
    public EnemyUI MyUIObject;
    public EnemyLookCam LookCam;
    public bool Boss;
    #endregion

    #region 보스용 커스텀 위치
    public bool UseCustomPos;
    #endregion


    public EnemyComponent MyComponent;
    public MonsterMap Monsmap;
    public Animator CastAni;
    public Animator TauntAni;
    public GDESkillData LastHitSkill;
    /// <summary>
    /// Badge animators matched to SkillQueue by index. UIUpdate turns off every badge, then lights
    /// one per queued cast.
    /// </summary>
    public List<Animator>EnemyTurnCheck;
    /// <summary>
    /// Text last written to the first badge. UIUpdate compares against it to decide when to play
    /// the update animation.
    /// </summary>
    public string FastCastSpeed;

    /// <summary>
    /// True only when some enemy carries Common_Buff_EnemyTaunt and this one does not.
    /// </summary>
    public bool TauntNoTarget
    {
        get
        {
            if(BattleSystem.instance.EnemyList.Find(a=>a.BuffScriptFind("Common_Buff_EnemyTaunt")) != null)
            {
                if (BuffScriptFind("Common_Buff_EnemyTaunt"))
                {
                    return false;
                }
                return true;
            }
            return false;
        }
    }

    public bool istaunt
    {
        get
        {
            if (BuffScriptFind("Common_Buff_EnemyTaunt"))
            {
                return true;
            }
            return false;
        }
    }

    /// <summary>
    /// Targets for SelectedSkill, replaced by the AI's list on each TargetSelect call.
    /// </summary>
    public List<BattleChar> SaveTarget = new List<BattleChar>();
    public AI Ai = new AI();
    /// <summary>
    /// Plans one cast per available action. When a rolled speed collides with casts other teammates
    /// have already queued, the same action index is rolled again. SkillRepeat is shared across the
    /// whole turn and allows up to 11 retries; after that, colliding speeds are enqueued anyway.
    /// </summary>
    public override void NewTurn()
    {
        int SkillRepeat = 0;
        for (int i = 0; i < ActionCount;i++)
        {
            int BaseSpeed = GetCastSpeed();
            if (SkillQueue.Count != 0)
            {
                BaseSpeed = SkillQueue[i - 1].CastSpeed + Info.PlusActCount[i - 1];
            }
            Skill Select = Ai.SkillSelect(i);
            if(Select != null)
            {
                // The AI may change the speed, then the skill's own EnemySkillSpeed is added and
                // the result is clamped to 0. For example, base 2 plus skill speed -3 gives 0.
                BaseSpeed = Ai.SpeedChange(Select, i, BaseSpeed);
                BaseSpeed += Select.MySkill.EnemySkillSpeed;
                if (BaseSpeed <= 0)
                {
                    BaseSpeed = 0;
                }
                int same = 0;
                // Counts casts from every other teammate with exactly this speed. Teammates are
                // cast to BattleEnemy to read their queues.
                for (int j = 0; j < MyTeam.Chars.Count; j++)
                {
                    if (MyTeam.Chars[j] != this)
                    {
                        var queue = (MyTeam.Chars[j] as BattleEnemy).SkillQueue;
                        if (queue.Count != 0)
                        {
                            foreach (var e in queue)
                            {
                                if (e._CastSpeed == BaseSpeed)
                                    same++;
                            }
                        }
                    }
                }
                // With two or more matching casts, i-- repeats this action index with a fresh
                // skill and speed roll.
                if (same >= 2 && SkillRepeat <= 10)
                {
                    SkillRepeat++;
                    i--;
                }
                else
                {
                    // Targets are fixed by the AI at enqueue time.
                    BattleSystem.instance.EnemyCastEnqueue(this, Select, Ai.TargetSelect(Select), BaseSpeed);
                }
            }
        }
    }
    public int GetCastSpeed()
    {
        // Random.Range(-1, 3) on ints yields -1 to 2. With spd 2 and PartySpeed 0 the result is 2
        // - roll, so 0 to 3. Higher speed or lower party speed gives smaller numbers, and the
        // result is clamped to 0.
        int Castpeed = -(GetStat.spd + UnityEngine.Random.Range(-1, 3) - (4 + PlayData.PartySpeed));
        if (Castpeed <= 0)
        {
            Castpeed = 0;
        }
        return Castpeed;

    }
    
    /// <summary>
    /// The sprite goes on the main image and on its first two children, then the monster shader is
    /// re-initialised to match.
    /// </summary>
    public void ChangeSprite(Sprite Sp)
    {
        UI.CharImage.GetComponent<SpriteRenderer>().sprite = Sp;
        UI.CharImage.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = Sp;
        UI.CharImage.transform.GetChild(1).GetComponent<SpriteRenderer>().sprite = Sp;
        Monsmap._Shader.init();
    }

    public void ChangeSprite(GameObject ob)
    {
        ChangeSprite(ob.GetComponent<SpriteRenderer>().sprite);
        UI.CharImage.GetComponent<SpriteRenderer>().color = ob.GetComponent<SpriteRenderer>().color;
        // A clip from an existing custom object takes priority over the prefab's own Animation
        // clip.
        if (MyUIObject.custom != null && MyUIObject.custom.Animation != null)
        {
            UI.CharImage.GetComponent<Animation>().AddClip(MyUIObject.custom.Animation, "Idle");
            UI.CharImage.GetComponent<Animation>().Play("Idle");
        }
        else
        {
            UI.CharImage.GetComponent<Animation>().AddClip(ob.GetComponent<Animation>().clip, "Idle");
            UI.CharImage.GetComponent<Animation>().Play("Idle");
        }
        PosObject.transform.SetParent(BattleInfo.MonsterPos.transform);
        UI.Charshader.init();
        UI.CharShake.is3D = true;
        EnemyBounds = UI.CharImage.GetComponent<SpriteRenderer>().sprite.bounds;
        Vector2 size = EnemyBounds.size;
        // The collider width is capped at 7.5 units, while height and offset follow the sprite
        // bounds.
        if (size.x >= 7.5f)
        {
            size.x = 7.5f;
        }
        SpriteCollider.size = size;
        SpriteCollider.offset = EnemyBounds.center;

        // A clone of the prefab becomes the custom object under the image. Its SpriteRenderer and
        // Animation are removed, so only its other components and children stay attached.
        GameObject Cus= Instantiate(ob);
        MyUIObject.custom = Cus.GetComponent<EnemyCustom>();
        Destroy(Cus.GetComponent<SpriteRenderer>());
        Destroy(Cus.GetComponent<Animation>());
        Cus.transform.SetParent(UI.CharImage.transform);
        Cus.transform.localPosition = Vector3.zero;
        Cus.transform.localScale = new Vector3(1, 1, 1);
    }

    public void init(GDEEnemyData Data, BattleSystem system)
    {
        // Skills and every buff are cleared before new data is loaded, so the enemy can be
        // re-initialised in place.
        Info.Skills.Clear();

        foreach (var buff in Buffs)
        {
            buff.SelfDestroy();
        }

        Buffs.Clear();

        Info.Set_EnemyData(Data);
        Boss = Data.Boss;
        Skills = Skill.CharToSkills(this, system.EnemyTeam);
        // Re-picks skill and target for any casts already queued for this enemy. This uses the
        // current Ai, because the data's AI is only created at the end. Each key is recorded in
        // BeforeSkillKey, and a PlusRandom skill with two or more targets also stores the second
        // one.
        for (int i = 0; i < SkillQueue.Count; i++)
        {
            SkillQueue[i].skill = Ai.SkillSelect(i);
            Ai.BeforeSkillKey = SkillQueue[i].skill.MySkill.KeyID;
            var TargetSelect = Ai.TargetSelect(SkillQueue[i].skill);
            SkillQueue[i].Target = TargetSelect[0];
            if (SkillQueue[i].skill.MySkill.Target.Key == GDEItemKeys.s_targettype_enemy_PlusRandom && TargetSelect.Count >= 2)
            {
                SkillQueue[i].TargetPlus = TargetSelect[1];
            }
        }

        BattleInfo = system;
        // Removing then adding keeps a single entry for this enemy and moves it to the end of the
        // team list.
        BattleInfo.EnemyTeam.Chars.Remove(this);
        BattleInfo.EnemyTeam.Chars.Add(this);
        CurrentSkillDelay = UnityEngine.Random.Range(1.1f, 2.5f);
        ChangeSprite(Data.BattleObject.GetComponent<SpriteRenderer>().sprite);
        UI.CharImage.GetComponent<SpriteRenderer>().color = Data.BattleObject.GetComponent<SpriteRenderer>().color;

        // A custom object left over from an earlier setup provides the idle clip. Otherwise the
        // data prefab's clip is used, and Play runs only if a clip was actually registered.
        if (MyUIObject.custom != null && MyUIObject.custom.Animation != null)
        {
            UI.CharImage.GetComponent<Animation>().AddClip(MyUIObject.custom.Animation, "Idle");
            if (UI.CharImage.GetComponent<Animation>().GetClip("Idle") != null)
            {
                UI.CharImage.GetComponent<Animation>().Play("Idle");
            }
        }
        else
        {
            UI.CharImage.GetComponent<Animation>().AddClip(Data.BattleObject.GetComponent<Animation>().clip, "Idle");
            if (UI.CharImage.GetComponent<Animation>().GetClip("Idle") != null)
            {
                UI.CharImage.GetComponent<Animation>().Play("Idle");
            }
        }

        PosObject.transform.SetParent(BattleInfo.MonsterPos.transform);
        UI.Charshader.init();
        UI.CharShake.is3D = true;
        EnemyBounds = UI.CharImage.GetComponent<SpriteRenderer>().sprite.bounds;
        Vector2 size = EnemyBounds.size;
        if (size.x >= 7.5f)
        {
            size.x = 7.5f;
        }
        SpriteCollider.size = size;
        SpriteCollider.offset = EnemyBounds.center;

        // The new custom object replaces MyUIObject.custom before MyUIObject.Init and the
        // MyComponent lookup read it.
        GameObject Cus = Instantiate(Data.BattleObject);
        MyUIObject.custom = Cus.GetComponent<EnemyCustom>();
        Destroy(Cus.GetComponent<SpriteRenderer>());
        Destroy(Cus.GetComponent<Animation>());
        Cus.transform.SetParent(UI.CharImage.transform);
        Cus.transform.localPosition = Vector3.zero;
        Cus.transform.localScale = new Vector3(1, 1, 1);
        MyUIObject.Init(this);

        MyComponent = MyUIObject.custom.GetComponent<EnemyComponent>();

        foreach (var B in Data.Passives)
        {
            // Each passive in the data is applied as a buff on this enemy.
            BuffAdd(B.Key,this ,false, 0, false, -1, true);
        }
        AwakeChar();
        // The AI class is created by reflection from its type name. An unknown name leaves the
        // previous Ai in place without calling Set, while an empty name just binds the existing Ai
        // to this enemy.
        if(Data.AI != string.Empty)
        {
            Type T = Type.GetType(Data.AI);
            if (T != null)
            {
                Ai = (AI)Activator.CreateInstance(T);
                Ai.Set(this);
            }
        }
        else
        {
            Ai.Set(this);
        }
    }
    public override void BattleUpdate()
    {
        base.BattleUpdate();
        // The AI only ticks while the enemy still has actions left.
        if (ActionCount >= 1)
        {
            if(Ai != null)
            Ai.Update();
        }
        if (Skills == null || Skills.Count == 0)
        {
            return;
        }
    }
    public override void UIUpdate()
    {
        base.UIUpdate();
        UI.HPText.text = Info.Hp.ToString();
        if (IsDead)
        {
            return;
        }
        foreach (var turn in EnemyTurnCheck)
        {
            turn.SetBool("On", false);
        }
        for (int i = 0; i < SkillQueue.Count; i++)
        {
            // Lastplay is reset on every pass, so each entry is compared only with the 1000000
            // ceiling. Speeds of 900000 or more turn their badge off.
            int Lastplay = 1000000;
            if (SkillQueue[i].Usestate == this)
            {
                if (SkillQueue[i].CastSpeed < Lastplay)
                {
                    Lastplay = SkillQueue[i].CastSpeed;
                    if(Lastplay >= 900000)
                    {
                        EnemyTurnCheck[i].SetBool("On", false);
                        continue;
                    }
                    if (Lastplay <= 0)
                    {
                        Lastplay = 0;
                    }
                    // Only the first badge replays EnemyTurnUpdate, and only when its displayed
                    // value changes.
                    if(EnemyTurnCheck[i].GetComponentInChildren<TMPro.TextMeshProUGUI>().text.ToString() != FastCastSpeed.ToString() && i == 0)
                    {
                        EnemyTurnCheck[i].Play("EnemyTurnUpdate");
                    }
                    // Speeds of 10 or more show as "9+". For example, 12 shows "9+" and 4 shows
                    // "4".
                    if (Lastplay >= 10)
                    {
                        EnemyTurnCheck[i].GetComponentInChildren<TMPro.TextMeshProUGUI>().text = "9+";
                        if (i == 0)
                            FastCastSpeed = "9+";
                    }
                    else
                    {
                        EnemyTurnCheck[i].GetComponentInChildren<TMPro.TextMeshProUGUI>().text = Lastplay.ToString();
                        if (i == 0)
                            FastCastSpeed = Lastplay.ToString();
                    }
                    EnemyTurnCheck[i].SetBool("On", true);
                    // Speeds of 0 or 1 flag the badge as acting within one turn.
                    if (Lastplay <= 1)
                    {
                        EnemyTurnCheck[i].SetBool("OneTurn", true);
                    }
                    else
                    {
                        EnemyTurnCheck[i].SetBool("OneTurn", false);
                    }
                }
            }
        }
        TauntAni.SetBool("On", istaunt);

    }

    public void SkillSelect(Skill Select_Skill)
    {
        // A blank KeyID is filled from Key before the skill is stored and targets are chosen.
        if (Ai != null && Select_Skill.MySkill.KeyID == string.Empty)
        {
            Select_Skill.MySkill.KeyID = Select_Skill.MySkill.Key;
        }
        SelectedSkill = Select_Skill;
        TargetSelect();
    }

    public void TargetSelect()
    {
        if (SaveTarget == null)
        {
            SaveTarget = new List<BattleChar>();
        }
        SaveTarget.Clear();
        // The cleared list is discarded and replaced by the list the AI returns.
        SaveTarget = Ai.TargetSelect(SelectedSkill);
    }

    /// <summary>
    /// Fires the skill, then plays the attack animation if the first target is on the other side or
    /// the buff animation if not, and uses up one action.
    /// </summary>
    public void UseSkill()
    {
        base.UseSkill(SelectedSkill, SaveTarget);
        if (SaveTarget[0].Info.Ally != Info.Ally)
        {
            UI.CharAni.Play("EnemyV2_Attack");
        }
        else
        {
            UI.CharAni.Play("EnemyV2_Buff");
        }

        ParticleOut(SelectedSkill, SaveTarget);
        ActionCount--;
    }

    /// <summary>
    /// The effect is centred per target type. For all_ally, it centres on the first target's parent
    /// and hits every enemy. For all, it does the same but hits every character. For all_enemy, it
    /// centres on the AllyAllHit object. Other types keep the zero vector.
    /// </summary>
    public override void ParticleOut(Skill skill, List<BattleChar> Target)
    {
        base.ParticleOut(skill, Target);
        Vector3 AllTargetSet = Vector2.zero;
        if(skill.MySkill.Target.Key == GDEItemKeys.s_targettype_all_ally)
        {
            AllTargetSet = Target[0].transform.parent.position;
            Target.Clear();
            foreach (var T in BattleInfo.EnemyList)
            {
                Target.Add(T);
            }
        }
        if (skill.MySkill.Target.Key == GDEItemKeys.s_targettype_all)
        {
            AllTargetSet = Target[0].transform.parent.position;
            Target.Clear();
            foreach (var T in BattleInfo.GetGlobalChar())
            {
                Target.Add(T);
            }
        }

        if (skill.MySkill.Target.Key == GDEItemKeys.s_targettype_all_enemy)
        {
            AllTargetSet = BattleSystem.instance.AllyAllHit.transform.position;
        }
        ParticleOutEnd(skill, Target, AllTargetSet);
    }

    #endregion

    #region Battle

    #region 버프

    #endregion

    public override Vector3 GetPos()
    {
        // Anchors at the sprite's vertical centre, pulled 1.5 units toward the camera on z.
        return PosObject.transform.position + new Vector3(0, EnemyBounds.center.y, -1.5f);
    }

    /// <summary>
    /// A custom object's Center wins. Otherwise, sprites whose top reaches 8 use centre plus half
    /// the extent instead of the top. For example, centre 5 and extents 4 give 7 rather than 9.
    /// </summary>
    public override Vector3 GetTopPos()
    {
        if (MyUIObject.custom != null)
        {
            return MyUIObject.custom.Center.transform.position;
        }
        if (EnemyBounds.max.y >= 8f)
        {
            return PosObject.transform.position + new Vector3(0, EnemyBounds.center.y + EnemyBounds.extents.y / 2, -1.5f);
        }
        else
        {
            return PosObject.transform.position + new Vector3(0, EnemyBounds.max.y, -1.5f);
        }
    }

    /// <summary>
    /// Hit feedback plays only while HP is above 0 and effects are allowed. A critical adds 10, so
    /// the camera shakes at 15,15,10 and the sprite at 30,30,15.
    /// </summary>
    public override int Damage(BattleChar User, int Dmg, bool Cri = false, bool NODEF = false, bool NOEFFECT = false, int PlusPenetration = 0, bool ignoreHealPro = false, bool HealingPro = false)
    {
        int ShakePlus = 0;
        if (Cri)
        {
            ShakePlus = 10;
        }
        if (Info.Hp > 0 && !NOEFFECT)
        {
            Camera.main.GetComponent<Shake>().ShakeEndbled(5 + ShakePlus, 5 + ShakePlus, 10);
            UI.CharShake.ShakeEndbled(20 + ShakePlus, 20 + ShakePlus, 15);
            UI.CharAni.Play("EnemyV2_Hit");
            if (Cri)
            {
                BattleInfo.timescale.HitAlly();
            }
            else
            {
                BattleInfo.timescale.NomalHit();
            }
        }
        return base.Damage(User, Dmg, Cri, NODEF, NOEFFECT, PlusPenetration, ignoreHealPro, HealingPro);
    }

    /// <summary>
    /// Returns every enemy sorted left to right by UI x position. Mynum is this enemy's index, or 0
    /// if it is not in the list.
    /// </summary>
    public List<BattleEnemy> EnemyPosNum(out int Mynum)
    {
        List<BattleEnemy> Enemys = new List<BattleEnemy>();
        Enemys.AddRange(BattleInfo.EnemyList);
        Enemys.Sort((A, B) =>
        {
            if (A.UI.EnemyUIObject.transform.position.x > B.UI.EnemyUIObject.transform.position.x)
            {
                return 1;
            }
            else if (A.UI.EnemyUIObject.transform.position.x < B.UI.EnemyUIObject.transform.position.x)
            {
                return -1;
            }
            return 0;
        });
        Mynum = 0;
        for (int i = 0; i < Enemys.Count; i++)
        {
            if (Enemys[i] == this)
            {
                Mynum = i;
                break;
            }
        }
        return Enemys;
    }

    /// <summary>
    /// Steps right with wraparound to the next enemy selectable for the current skill. For example,
    /// with three enemies at index 2, it tries 0 next. It stops after 10 steps if none qualifies.
    /// </summary>
    public override void RightMove()
    {
        int Num;
        List<BattleEnemy> Enemys = EnemyPosNum(out Num);
        int Roof = 0;
        while (true)
        {
            Roof++;
            Num += 1;
            if (Num >= Enemys.Count)
            {
                Num = 0;
            }
            if (BattleSystem.IsSelect(Enemys[Num], BattleSystem.instance.SelectedSkill))
            {
                Enemys[Num].PointerEnter();
                break;
            }
            if (Roof >= 10)
            {
                break;
            }
        }
    }

    public override void LeftMove()
    {
        int Num;
        List<BattleEnemy> Enemys = EnemyPosNum(out Num);
        int Roof = 0;
        while (true)
        {
            Roof++;
            Num -= 1;
            if (Num < 0)
            {
                Num = Enemys.Count - 1;
            }
            if (BattleSystem.IsSelect(Enemys[Num], BattleSystem.instance.SelectedSkill))
            {
                Enemys[Num].PointerEnter();
                break;
            }
            if (Roof >= 10)
            {
                break;
            }
        }
    }
    public override void PointerEnter()
    {
        base.PointerEnter();
        if (BattleSystem.instance != null)
        {
            // Under Buff_B_Control_P, hovering previews the first queued cast's targets unless
            // that skill's target is marked unknown.
            if (BuffFind(GDEItemKeys.Buff_B_Control_P) && SkillQueue.Count != 0)
            {
                    if (!B_Control_P.UnknownTarget(SkillQueue[0].skill.MySkill))
                {
                    ControlTargetView(SkillQueue[0]);
                }
            }
            BattleInfo.ActWindow.Enemystatv.ViewUpdate(this);
        }
    }
    public void ControlTargetView(CastingSkill Cast)
    {
        // The sides are seen from the enemy: "enemy" target types mark the player's living allies,
        // and "ally" types mark the enemy team.
        if (Cast.skill.MySkill.Target.Key == GDEItemKeys.s_targettype_all_enemy || Cast.skill.MySkill.Target.Key == GDEItemKeys.s_targettype_random_enemy)
        {
            foreach (BattleChar Char in BattleInfo.AllyTeam.AliveChars)
            {
                TargetSelects.ControlOneTarget(Char);
            }
        }
        else if (Cast.skill.MySkill.Target.Key == GDEItemKeys.s_targettype_all_ally)
        {
            foreach (BattleChar Char in BattleInfo.EnemyTeam.AliveChars)
            {
                TargetSelects.ControlOneTarget(Char);
            }
        }
        else if (Cast.skill.MySkill.Target.Key == GDEItemKeys.s_targettype_all)
        {
            foreach (BattleChar Char in BattleInfo.EnemyTeam.AliveChars)
            {
                TargetSelects.ControlOneTarget(Char);
            }
            foreach (BattleChar Char in BattleInfo.AllyTeam.AliveChars)
            {
                TargetSelects.ControlOneTarget(Char);
            }
        }
        else if (Cast.TargetPlus != null)
        {
            List<BattleChar> TList = new List<BattleChar>()
                {
                    Cast.Target,Cast.TargetPlus
                };
            foreach (BattleChar Char in TList)
            {
                TargetSelects.ControlOneTarget(Char);
            }
        }
        else if (Cast.Target != null)
        {
            TargetSelects.ControlOneTarget(Cast.Target);
        }
    }
    public void PointerExit()
    {
        if (BattleSystem.instance != null)
        {
            BattleInfo.ActWindow.Enemystatv.deleteView();
            BattleInfo.ActWindow.STT.deleteView();
            TargetSelects.ControlTargetClear();
        }
    }

    /// <summary>
    /// Re-parents under AlignEnemy while keeping x and y. The Vector2 round-trip sets z to 0.
    /// </summary>
    public override void BlurCancel()
    {
        if (!bluring)
            return;
        base.BlurCancel();
        Vector2 pos = transform.position;
        transform.SetParent(GameObject.Find("AlignEnemy").transform);
        transform.position = pos;
    }

    public override void Dead(bool notdeadeffect = false)
    {
        // The immunity roll comes before the IsDead check. On success, the enemy is kept at 1 HP
        // with Recovery 1 and a held-out effect.
        if(Misc.RandomPer(100,GetStat.DeadImmune))
        {
            Recovery = 1;
            HP = 1;
            GameObject Eff = Misc.UIInst(BattleInfo.EffectView);
            Eff.transform.position = GetPos();
            Eff.GetComponent<EffectView>().HeldOut(true);
            return;
        }
        if (IsDead)
        {
            return;
        }
        base.Dead(notdeadeffect);
        (MyTeam as EnemyTeam).UpdateEnemyList();

        if (BattleSystem.instance != null)
        {
            BattleInfo.ActWindow.Enemystatv.deleteView();
        }
        // Iterates a copy, so Buffs can change while each buff destroys itself.
        List<Buff> DestroyBuffs = new List<Buff>();
        DestroyBuffs.AddRange(Buffs);
        for (int i = 0; i < DestroyBuffs.Count; i++)
        {
            DestroyBuffs[i].SelfDestroy();
        }
        UIUpdate();
        // Regular enemies play their death effects and are destroyed after 1.5 seconds, while
        // bosses are handed to BossDeathCo instead.
        if (!Boss)
        {
            if (!notdeadeffect)
            {
                UI.CharAni.Play("EnemyV2_Dead");
                Instantiate(Resources.Load("EnemyDead"), GetPos(), Quaternion.identity);
            }
            UI.CharShake.ShakeEndbled(20, 10, 120);
            Camera.main.GetComponent<Shake>().ShakeEndbled(15, 15, 16);
            Destroy(gameObject, 1.5f);
            Destroy(UI.EnemyUIObject, 1.5f);
            Destroy(CharObject, 1.5f);
        }
        else
        {
            BattleSystem.instance.StartCoroutine(BattleSystem.instance.BossDeathCo(this));
        }
        enabled = false;
        // Disables this component and passes WavePrestart to BattleSystem.DelayInput.
        BattleSystem.DelayInput(BattleSystem.instance.WavePrestart());
    }

    public override void DestroyObject()
    {
        Destroy(gameObject);
        Destroy(UI.EnemyUIObject);
        Destroy(CharObject);
    }

    public override void CharShake()
    {
        // Rebind resets the animator so the hit animation restarts from its first frame.
        UI.CharAni.Rebind();
        UI.CharAni.Play("EnemyV2_Hit");
        UI.CharShake.ShakeEndbled(15, 15, 15);
    }
    public override void TargetLook()
    {
        Vector3 Target = GetPos();
        // The camera looks toward a quarter of the x offset, with y clamped to 3.5–6. For example,
        // (8, 2) becomes (2, 3.5).
        Target.x /= 4;
        if (Target.y <= 3.5f)
        {
            Target.y = 3.5f;
        }
        if (Target.y >= 6)
        {
            Target.y = 6;
        }
        Camera.main.GetComponent<SmoothMove>().Rotate(Quaternion.LookRotation(Target - Camera.main.transform.position));
    }
    #endregion
}
