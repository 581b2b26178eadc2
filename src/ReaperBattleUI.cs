/*
 * Moves MainObject over the ally who holds a skill carrying the SkillExtended_Reaper_Ex_0
 * extension. It sends the object back to the origin when no such skill is found for a while.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public class ReaperBattleUI : MonoBehaviour
{
    public GameObject MainObject;
    public float Delay = 0;
    public int FrameDelay = 0;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        FrameDelay++;
        // The check runs on every 11th frame: the counter climbs to 11, the check runs, and the
        // counter resets to 0.
        if (FrameDelay > 10)
        {
            bool find = false;
            List<BattleChar> BF = new List<BattleChar>();
            foreach (Skill k in BattleSystem.instance.AllyTeam.Skills)
            {
                if(k.ExtendedFind("SkillExtended_Reaper_Ex_0", false) != null)
                {
                    Delay = 0;
                    MainObject.transform.DOMove(k.Master.GetPos(), 0.5f);
                    find = true;
                    break;
                }
            }
            if(!find)
            {
                // Each check that misses adds Time.fixedDeltaTime, and a hit resets the total to
                // 0. The move back therefore needs enough consecutive misses to reach 0.3.
                Delay += Time.fixedDeltaTime;
            }
            if (Delay >= 0.3f)
            {
                MainObject.transform.DOMove(Vector3.zero, 0.5f);
            }
            FrameDelay = 0;
        }
    }
}
