/*
 * Applies a skill's effects to its targets at timed hit moments while its visual effect plays,
 * then destroys itself. init records the user, skill and live targets. FixedUpdate advances a
 * timer, rolls one dodge result per target, and on each hit time (or at once when HitTime is
 * empty) calls Effect on every living target. On the last hit it runs kill handling through
 * DeadEvent, fires the user's self effect once per skill across BattleSystem.instance.Particles,
 * and settles party barrier damage. Instances stay listed in BattleSystem.instance.G_Particle from
 * Awake until OnDestroy.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Spine.Unity;
using Spine;

public class SkillParticle: MonoBehaviour
{
    public bool BlackBackGround;
    public ParticleSystem MainP;
    /// <summary>
    /// One flag per HitTime entry, set when that hit fires so it fires only once.
    /// </summary>
    private bool[] Hit;
    private float MyTime;
    [HideInInspector]
    public List<BattleChar> TargetChar;
    [HideInInspector]
    public List<BattleChar> ALLTARGET;
    [HideInInspector]
    public BattleChar UseStatus;
    [HideInInspector]
    public Skill SkillData;
    [HideInInspector]
    public string SkillKey;
    /// <summary>
    /// Marks that the single immediate hit used when HitTime is empty has already fired.
    /// </summary>
    private bool Ones;
    [HideInInspector]
    public bool LastHit;
    public bool AllHit;
    public bool GroundOut;
    public bool HeadOut;
    public bool SelfEffect;
    public bool NonEffect;
    public float Deadtime = 3;
    /// <summary>
    /// Seconds after spawn at which hits fire; an empty array means one hit on the first
    /// FixedUpdate.
    /// </summary>
    public float[] HitTime = new float[0];
    /// <summary>
    /// Dodge result per target, indexed like TargetChar and filled once on the first FixedUpdate.
    /// </summary>
    public List<bool> Dodge = new List<bool>();
    private void Start()
    {
        gameObject.tag = "Particle";
        if (MainP==null)
        {
            MainP = GetComponent<ParticleSystem>();
        }
        // Sized from HitTime as it stands at Start.
        Hit = new bool[HitTime.Length];
        Ones = false;
        enabled = true;
    }
    /// <summary>
    /// Copies the given list so later removals leave the caller's list alone, and falls back to the
    /// battle's DummyChar when there is no user.
    /// </summary>
    public void init(Skill skill, BattleChar User, List<BattleChar> Target)
    {
        if (User != null)
        {
            UseStatus = User;
        }
        else
        {
            UseStatus = BattleSystem.instance.DummyChar;
        }
        TargetChar = new List<BattleChar>();
        TargetChar.AddRange(Target);
        SkillData = skill;
        SkillKey = skill.MySkill.KeyID;
        // Stepping index back after RemoveAt keeps the next entry from being skipped: for [A,
        // null, B], null is removed at index 1 and B, now at index 1, is still checked.
        for (int index = 0; index < TargetChar.Count; index++)
        {
            if (TargetChar[index]==null||TargetChar[index].IsDead)
            {
                TargetChar.RemoveAt(index);
                index--;
            }
        }
    }
    public void Awake()
    {
        // Registers with the battle system for the component's whole lifetime.
        BattleSystem.instance.G_Particle.Add(this);
    }
    public void OnDestroy()
    {
        if (BattleSystem.instance != null)
        {
            BattleSystem.instance.G_Particle.Remove(this);
        }
    }
    /// <summary>
    /// Wraps a single target in a list and defers to the list overload.
    /// </summary>
    public void init(Skill skill, BattleChar User, BattleChar Target)
    {
        List<BattleChar> TargetChar = new List<BattleChar>();
        TargetChar.Add(Target);
        init(skill, User, TargetChar);
    }
    public void FixedUpdate()
    {
        MyTime += Time.fixedDeltaTime;
        // Destroy takes effect after this frame, so the rest of this step still runs.
        if (TargetChar.Count == 1 && TargetChar[0] == null)
        {
            Destroy(gameObject);
        }
        // Dead targets are recorded as not dodging; the list is never rebuilt, so rolls stay fixed
        // across all hits.
        if (!NonEffect&&Dodge.Count==0)
        foreach (var target in TargetChar)
        {
            Dodge.Add(!target.IsDead && target.DodgeCheck(this));
        }
        // With no hit times, everything fires on the first step and counts as the last hit.
        if(HitTime.Length== 0 && !Ones)
        {
            Ones = true;
            LastHit = true;
            if (!NonEffect)
            {
                for (int index = 0; index < TargetChar.Count; index++)
                {
                    if (!TargetChar[index].IsDead)
                    {
                        TargetChar[index].Effect(this,Dodge[index]);
                        if (LastHit)
                            DeadEvent(TargetChar[index]);
                    }
                }
                // The self effect runs once; matching particles of the same skill are flagged so
                // they skip it too.
                if (LastHit && !SelfEffect)
                {
                    SelfEffect = true;
                    UseStatus.SelfEffect(SkillData);
                    BarrierCheck(TargetChar);
                    foreach (var item in BattleSystem.instance.Particles)
                    {
                        if (item.SkillData == SkillData)
                        {
                            item.SelfEffect = true;
                        }
                    }
                }
            }
        }
        else if (!Ones)
            for (int x = 0; x < HitTime.Length; x++)
                if (MyTime >= HitTime[x] - 0.02f && !Hit[x])
                {
                    Hit[x] = true;
                    if (x == HitTime.Length - 1)
                        LastHit = true;
                    
                    if (!NonEffect)
                    {
                        for (int index = 0; index < TargetChar.Count; index++)
                        {
                            if (!TargetChar[index].IsDead)
                            {
                                TargetChar[index].Effect(this,Dodge[index]);
                                if (LastHit)
                                    DeadEvent(TargetChar[index]);

                            }
                        }
                        if (LastHit && !SelfEffect)
                        {
                            SelfEffect = true;
                            UseStatus.SelfEffect(SkillData);
                            BarrierCheck(TargetChar);
                            foreach (var item in BattleSystem.instance.Particles)
                            {
                                if (item.SkillData == SkillData)
                                {
                                    item.SelfEffect = true;
                                }
                            }
                        }
                    }
                }
        // Lifetime counts down independently of hits, so a hit timed after Deadtime runs out never
        // fires.
        Deadtime -= Time.fixedDeltaTime;
        if (Deadtime <= 0)
        {
          
            Destroy(gameObject);
        }
    }
    /// <summary>
    /// Settles the ally team's barrier: saved damage is taken from BarrierHP and any overflow is
    /// split by integer division among the barrier's targets. With BarrierHP 10, SaveDamage 25 and
    /// two targets, HP goes to -15, so each target takes 7 and HP is set to 0.
    /// </summary>
    public static void BarrierCheck()
    {
        if (BattleSystem.instance != null && 
            BattleSystem.instance.AllyTeam.partybarrier.SaveDamage >= 1) {
            BattleSystem.instance.AllyTeam.partybarrier.BarrierHP -= BattleSystem.instance.AllyTeam.partybarrier.SaveDamage;
            if (BattleSystem.instance.AllyTeam.partybarrier.BarrierHP<0)
            {
                int Damage = -BattleSystem.instance.AllyTeam.partybarrier.BarrierHP;
                BattleSystem.instance.AllyTeam.partybarrier.BarrierHP = 0;
                foreach (var item in BattleSystem.instance.AllyTeam.partybarrier.Target)
                {
                    item.OnlyDamage(Damage/ BattleSystem.instance.AllyTeam.partybarrier.Target.Count,false,false);
                }
            }
            BattleSystem.instance.AllyTeam.partybarrier.Target.Clear();
            BattleSystem.instance.AllyTeam.partybarrier.SaveDamage = 0;
        }
    }
    /// <summary>
    /// Same settlement per target's team; after a team is settled its SaveDamage is 0, so later
    /// targets on that team skip it.
    /// </summary>
    public static void BarrierCheck(List<BattleChar> TargetChar)
    {
        for (int index = 0; index < TargetChar.Count; index++)
        {
            if (!TargetChar[index].IsDead &&
                TargetChar[index].MyTeam.partybarrier.SaveDamage >= 1)
            {
                TargetChar[index].MyTeam.partybarrier.BarrierHP -= TargetChar[index].MyTeam.partybarrier.SaveDamage;
                if (TargetChar[index].MyTeam.partybarrier.BarrierHP < 0)
                {
                    int Damage = -TargetChar[index].MyTeam.partybarrier.BarrierHP;
                    TargetChar[index].MyTeam.partybarrier.BarrierHP = 0;
                    foreach (var item in TargetChar[index].MyTeam.partybarrier.Target)
                    {
                        item.OnlyDamage(Damage / TargetChar[index].MyTeam.partybarrier.Target.Count, false, false);
                    }
                }
                TargetChar[index].MyTeam.partybarrier.Target.Clear();
                TargetChar[index].MyTeam.partybarrier.SaveDamage = 0;
            }
        }
        
    }
    /// <summary>
    /// Waits one real-time second, unaffected by time scale.
    /// </summary>
    public IEnumerator BarrierDelay()
    {
        yield return new WaitForSecondsRealtime(1);
    }
    /// <summary>
    /// When bc has died, kill hooks from IP_Kill and SkillKill on the skill's extensions run only
    /// if the user is not the dummy character, while SkillKillDummy runs in either case.
    /// </summary>
    public void DeadEvent(BattleChar bc)
    {
        if (UseStatus != UseStatus.BattleInfo.DummyChar && bc.IsDead)
        {
            foreach (var item in BattleSystem.instance.IReturn<IP_Kill>())
            {
                if (item != null)
                {
                    item.KillEffect(this);
                }
            }
            foreach (var skill in SkillData.AllExtendeds )
            {
                skill.SkillKill(this);
            }
        }
        if (bc.IsDead)
        {
            foreach (var skill in SkillData.AllExtendeds)
            {
                skill.SkillKillDummy(this);
            }
        }

    }
    /// <summary>
    /// MainP is fetched here too in case Start has not yet run; Pause(true) also pauses child
    /// particle systems, and child Animators are frozen by zero speed.
    /// </summary>
    public void Pause()
    {
        if (MainP == null)
        {
            MainP = GetComponent<ParticleSystem>();
        }
        MainP.Pause(true);
        foreach (var item in GetComponentsInChildren<Animator>())
        {
            item.speed = 0;
        }
    }
    /// <summary>
    /// Mirrors Pause: resumes child particle systems and restores child Animators to normal speed.
    /// </summary>
    public void Play()
    {
        if (MainP == null)
        {
            MainP = GetComponent<ParticleSystem>();
        }
        MainP.Play(true);
        foreach (var item in GetComponentsInChildren<Animator>())
        {
            item.speed = 1;
        }
    }
}
