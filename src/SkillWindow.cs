/*
 * Keeps the battle hand's row of buttons in step with a team's skill list. SkillInstantiate is a
 * coroutine that first removes buttons whose skill has left the list, then creates buttons for new
 * skills, pausing after each step. It holds BattleSystem.instance.ListWait true while it works.
 * GetSkillData reinitialises every button before and after these changes. Update shifts the row
 * sideways when the skill-number option is on.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SkillWindow : MonoBehaviour
{
    RectTransform rectTransform;
    public GameObject SkillButton;

    Vector3 ViewNumPos;

    List<SkillButton> G_WindowSkills= new List<SkillButton>();

    private void Awake()
    {
        for (int i = 0; i < transform.childCount; i ++)
        {
            if (transform.GetChild(i).tag == "SkillButton")
            {
                transform.GetChild(i).gameObject.tag = "Untagged";
                Destroy(transform.GetChild(i).gameObject);
            }
        }
        rectTransform = GetComponent<RectTransform>();
        ViewNumPos = new Vector3(25, 0);
    }

    private void Update()
    {
        if (SaveManager.NowData.GameOptions.ViewSkillNum)
        {
            rectTransform.anchoredPosition = ViewNumPos;
        }
        else
        {
            rectTransform.anchoredPosition = Vector3.zero;
        }
    }

    public IEnumerator SkillInstantiate(BattleTeam data)
    {
        GetSkillData(data);

        // The list is rebuilt from the current children on each run, so it reflects the buttons
        // that exist now rather than those from an earlier call.
        G_WindowSkills.Clear();

        for (int i = 0; i < transform.childCount; i++)
        {
            if (transform.GetChild(i).tag == "SkillButton")
            {
                SkillButtonMain temp = transform.GetChild(i).GetComponent<SkillButtonMain>();
                if (temp != null)
                {
                    G_WindowSkills.Add(temp.Skillbutton);
                }
            }
        }

        for (int i = 0; i < G_WindowSkills.Count; i++)
        {
            bool Found = false;
            for (int j = 0; j < data.Skills.Count; j++)
            {
                if (G_WindowSkills[i].Myskill == data.Skills[j])
                {
                    Found = true;
                    break;
                }
            }
            if (!Found)
            {
                // Each removal waits 0.6 seconds and each addition 0.25 seconds. For example,
                // three removals and one addition hold ListWait for about 2.05 seconds.
                BattleSystem.instance.ListWait = true;
                G_WindowSkills[i].Remove();
                yield return new WaitForSeconds(0.6f);
            }
        }

        for (int i = 0; i < data.Skills.Count; i++)
        {
            bool Found = false;
            for (int j = 0; j < G_WindowSkills.Count; j++)
            {
                if (data.Skills[i] == G_WindowSkills[j].Myskill)
                {
                    Found = true;
                }
            }

            if (!Found)
            {
                BattleSystem.instance.ListWait = true;
                GameObject Temp = Instantiate(SkillButton, transform);

                Temp.GetComponent<SkillButtonMain>().Skillbutton.InputData(data.Skills[i]);
                yield return new WaitForSeconds(0.25f);
            }
        }

        
        // This second pass refreshes every button, including the ones just created, once the list
        // has settled.
        GetSkillData(data);
        BattleSystem.instance.ListWait = false;
        yield return null;
    }

    public void GetSkillData(BattleTeam data)
    {
        List<SkillButton> Buttons = new List<SkillButton>();
        for (int i = 0; i < transform.childCount; i++)
        {
            if (transform.GetChild(i).tag == "SkillButton")
            {
                SkillButtonMain temp = transform.GetChild(i).GetComponent<SkillButtonMain>();
                if (temp != null)
                {
                    Buttons.Add(temp.Skillbutton);
                }
            }
        }

        foreach (SkillButton But in Buttons)
        {
            But.init();
            But.InputData(But.Myskill);
        }
    }
}
