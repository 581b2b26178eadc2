/*
 * A static registry for target markers, shared by battle and field code. Start copies the
 * inspector prefabs and roots into static fields, so the static methods rely on this component
 * having started. Single-target methods keep one marker in OneSelect, multi-target methods fill
 * MultySelect, and control markers go into ControlTargets. Every method except the control ones
 * calls Clear first, so only one selection is shown at a time. Markers for ally characters,
 * skills, windows and items go under ThisObject, and markers for enemies go under TargetSelect3D,
 * before Misc.UIInit runs on them.
 */
using System.Collections.Generic;

using DarkTonic.MasterAudio;

using UnityEngine;

public class TargetSelects : MonoBehaviour
{
    public GameObject _TargetSelect;
    public GameObject _TargetSelect3D;
    public GameObject _SkillTargetSelect;
    public GameObject _ControlTarget;

    /// <summary>
    /// Static copies of the serialized fields above, readable from TargetSelect and other classes
    /// without a reference to this component.
    /// </summary>
    public static GameObject TargetSelect3D;
    public static GameObject ThisObject;

    public static GameObject TargetSelect;
    public static GameObject SkillTargetObject;
    public static GameObject ControlTarget;

    /// <summary>
    /// OneSelect and MultySelect hold the markers of the current selection. Clear destroys and
    /// empties both.
    /// </summary>
    public static TargetSelect OneSelect;
    public static List<TargetSelect> MultySelect = new List<TargetSelect>();

    public static List<GameObject> ControlTargets = new List<GameObject>();

    // Start is called before the first frame update
    void Start()
    {
        TargetSelect = _TargetSelect;
        ThisObject = gameObject;
        TargetSelect3D = _TargetSelect3D;
        ControlTarget = _ControlTarget;
        SkillTargetObject = _SkillTargetSelect;
    }

    // Update is called once per frame
    void Update()
    {
        // Reassigns the root on any frame where it reads as null, so methods called later still
        // have a parent.
        if (ThisObject == null)
        {
            ThisObject = gameObject;
        }
    }

    public static void OneSkillTarget(SkillButton Target)
    {
        Clear();

        // Skill markers use the SkillTargetObject prefab and sit at the button's TargetPos. The
        // button itself becomes MainScript, so keyboard input goes to it.
        OneSelect = Instantiate(SkillTargetObject).GetComponent<TargetSelect>();
        OneSelect.gameObject.transform.SetParent(ThisObject.transform);

        Misc.UIInit(OneSelect.gameObject);
        OneSelect.Init(Target.TargetPos.position, true, Target);
    }

    public static void ControlTargetClear()
    {
        // The i++, i-- pair keeps i at 0, so each pass destroys and removes the head of the list
        // until the list is empty.
        for (int i = 0; i < ControlTargets.Count; i++, i--)
        {
            Destroy(ControlTargets[i]);
            ControlTargets[i] = null;
            ControlTargets.RemoveAt(i);
        }
    }

    /// <summary>
    /// Adds to ControlTargets without clearing, so several control markers can be shown at once.
    /// ControlTargetClear removes them.
    /// </summary>
    public static void ControlOneTarget(BattleChar Target)
    {
        GameObject ComTarget = Instantiate(ControlTarget);
        if (Target.Info.Ally)
        {
            ComTarget.transform.SetParent(ThisObject.transform);
        }
        else
        {
            ComTarget.transform.SetParent(TargetSelect3D.transform);
        }
        Misc.UIInit(ComTarget);
        ComTarget.transform.position = Target.GetTopPos();

        ControlTargets.Add(ComTarget);
    }

    public static void OneTarget(BattleChar Target)
    {
        Clear();

        // Here TargetSelect is the static prefab field, not the type. The parent is chosen by the
        // target's side before Misc.UIInit runs, and the character becomes MainScript.
        OneSelect = Instantiate(TargetSelect).GetComponent<TargetSelect>();
        if (Target.Info.Ally)
        {
            OneSelect.gameObject.transform.SetParent(ThisObject.transform);
        }
        else
        {
            OneSelect.gameObject.transform.SetParent(TargetSelect3D.transform);
        }
        Misc.UIInit(OneSelect.gameObject);
        OneSelect.Init(Target.GetTopPos(), Target.Info.Ally, Target);
    }

    public static void FieldTarget(AllyWindow Target)
    {
        Clear();

        OneSelect = Instantiate(TargetSelect).GetComponent<TargetSelect>();
        OneSelect.gameObject.transform.SetParent(ThisObject.transform);
        Misc.UIInit(OneSelect.gameObject);
        // Placed 0.5 units above the window's position with z set to 0. PointerEnter is then
        // called on the window as if the pointer had entered it.
        OneSelect.Init(new Vector3(Target.transform.position.x, Target.transform.position.y + 0.5f, 0), Target.Info.Ally,Target);
        Target.PointerEnter();
    }

    public static void ItemTarget(ItemObject Target)
    {
        Clear();

        OneSelect = Instantiate(TargetSelect).GetComponent<TargetSelect>();
        OneSelect.gameObject.transform.SetParent(ThisObject.transform);
        Misc.UIInit(OneSelect.gameObject);
        OneSelect.Init(new Vector3(Target.transform.position.x, Target.transform.position.y + 0.5f, 0), true, Target);
    }

    public static void MultySkillTarget()
    {
        // Clear has just emptied MultySelect, so index i here is the marker added for skill i.
        Clear();
        for (int i = 0; i < BattleSystem.instance.AllyTeam.Skills.Count; i++)
        {
            MultySelect.Add(Instantiate(SkillTargetObject).GetComponent<TargetSelect>());
            MultySelect[i].gameObject.transform.SetParent(ThisObject.transform);
            Misc.UIInit(MultySelect[i].gameObject);
            MultySelect[i].Init(BattleSystem.instance.AllyTeam.Skills[i].MyButton.TargetPos.position, true, null);
            // Only the first marker receives MainScript, so a key press is forwarded once rather
            // than once per skill.
            if (i == 0)
            {
                MultySelect[0].MainScript = BattleSystem.instance.AllyTeam.Skills[i].MyButton;
            }
        }
    }

    public static void MultyTarget(List<BattleChar> targets)
    {
        Clear();
        for (int i = 0; i < targets.Count; i++)
        {
            // Vanished targets get no marker, so MultySelect indices can fall behind the indices
            // of targets.
            if (targets[i].Info.Ally)
            {
                if (targets[i].GetStat.Vanish == false)
                {
                    MultySelect.Add(Instantiate(TargetSelect).GetComponent<TargetSelect>());
                    MultySelect[MultySelect.Count - 1].gameObject.transform.SetParent(ThisObject.transform);
                    Misc.UIInit(MultySelect[MultySelect.Count - 1].gameObject);
                    MultySelect[MultySelect.Count - 1].Init(targets[i].GetTopPos(), true, null);
                    if (i == 0)
                    {
                        MultySelect[i].MainScript = targets[i];
                    }
                }
            }
            else
            {
                if (targets[i].GetStat.Vanish == false)
                {
                    MultySelect.Add(Instantiate(TargetSelect).GetComponent<TargetSelect>());
                    MultySelect[MultySelect.Count - 1].gameObject.transform.SetParent(TargetSelect3D.transform);
                    Misc.UIInit(MultySelect[MultySelect.Count - 1].gameObject);
                    MultySelect[MultySelect.Count - 1].Init(targets[i].GetTopPos(), true, null);
                    if (i == 0)
                    {
                        MultySelect[i].MainScript = targets[i];
                    }
                }
            }
        }
    }

    public static void MultyTarget()
    {
        Clear();

        // Allies are marked first and enemies after them, all in the same MultySelect list.
        for (int i = 0; i < BattleSystem.instance.AllyList.Count; i++)
        {
            if (BattleSystem.instance.AllyList[i].GetStat.Vanish == false)
            {
                MultySelect.Add(Instantiate(TargetSelect).GetComponent<TargetSelect>());
                MultySelect[MultySelect.Count - 1].gameObject.transform.SetParent(ThisObject.transform);
                Misc.UIInit(MultySelect[MultySelect.Count - 1].gameObject);
                MultySelect[MultySelect.Count - 1].Init(BattleSystem.instance.AllyList[i].GetTopPos(), true, null);
                if (i == 0)
                {
                    MultySelect[i].MainScript = BattleSystem.instance.AllyList[i];
                }
            }
        }

        for (int i = 0; i < BattleSystem.instance.EnemyList.Count; i++)
        {
            if (BattleSystem.instance.EnemyList[i].GetStat.Vanish == false)
            {
                MultySelect.Add(Instantiate(TargetSelect).GetComponent<TargetSelect>());
                MultySelect[MultySelect.Count - 1].gameObject.transform.SetParent(TargetSelect3D.transform);
                Misc.UIInit(MultySelect[MultySelect.Count - 1].gameObject);
                MultySelect[MultySelect.Count - 1].Init(BattleSystem.instance.EnemyList[i].GetTopPos(), true, null);
                if (i == 0)
                {
                    MultySelect[MultySelect.Count - 1].MainScript = BattleSystem.instance.EnemyList[i];
                }
            }
        }
    }

    public static void MultyTarget(bool ally)
    {
        Clear();

        if (ally)
        {
            for (int i = 0; i < BattleSystem.instance.AllyList.Count; i++)
            {
                // A marker is added for every entry, vanished or not, so MultySelect[i] matches
                // list index i. A vanished entry's marker is neither parented nor initialised.
                MultySelect.Add(Instantiate(TargetSelect).GetComponent<TargetSelect>());
                if (BattleSystem.instance.AllyList[i].GetStat.Vanish == false)
                {
                    MultySelect[i].gameObject.transform.SetParent(ThisObject.transform);
                    Misc.UIInit(MultySelect[i].gameObject);
                    MultySelect[i].Init(BattleSystem.instance.AllyList[i].GetTopPos(), ally, null);
                    if (i == 0)
                    {
                        MultySelect[i].MainScript = BattleSystem.instance.AllyList[i];
                    }
                }
            }
        }
        else
        {
            for (int i = 0; i < BattleSystem.instance.EnemyList.Count; i++)
            {
                MultySelect.Add(Instantiate(TargetSelect).GetComponent<TargetSelect>());
                if (BattleSystem.instance.EnemyList[i].GetStat.Vanish == false)
                {
                    MultySelect[i].gameObject.transform.SetParent(TargetSelect3D.transform);
                    Misc.UIInit(MultySelect[i].gameObject);
                    MultySelect[i].Init(BattleSystem.instance.EnemyList[i].GetTopPos(), ally, null);
                    if (i == 0)
                    {
                        MultySelect[i].MainScript = BattleSystem.instance.EnemyList[i];
                    }
                }
            }
        }
    }



    public static void Clear()
    {
        if (OneSelect != null)
        {
            Destroy(OneSelect.gameObject);
            OneSelect = null;
        }
        // Uses the same head-removal loop as ControlTargetClear. The null test relies on Unity's
        // equality, under which a marker already destroyed elsewhere reads as null; such an entry
        // is only removed from the list.
        for (int i = 0; i < MultySelect.Count; i++, i--)
        {
            if (MultySelect[i] != null)
            {
                Destroy(MultySelect[i].gameObject);
                MultySelect[i] = null;
            }
            MultySelect.RemoveAt(i);
        }
        // Both roots are also passed to ChildClear.Clear. The null checks cover calls made before
        // Start has assigned them.
        if (ThisObject != null)
        {
            ChildClear.Clear(ThisObject.transform);
        }
        if (TargetSelect3D != null)
        {
            ChildClear.Clear(TargetSelect3D.transform);
        }
    }
}
