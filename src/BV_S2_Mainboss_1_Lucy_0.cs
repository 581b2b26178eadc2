/*
 * Per-battle record for the ally special skill: UseNum holds the uses left, 3 on difficulty 2 and
 * 4 otherwise, and Talk marks that the one-time dialogue has played.
 */
using UnityEngine;

//마지막 보스 스킬 0
public class BV_S2_Mainboss_1_Lucy_0 
{
    public int UseNum;
    public bool Talk;

    public BV_S2_Mainboss_1_Lucy_0()
    {
        switch (SaveManager.NowData.GameOptions.Difficulty)
        {
            case 2:
                UseNum = 3;
                break;
            case 3:
                UseNum = 4;
                break;
            default:
                UseNum = 4;
                break;
        }

    }
}
