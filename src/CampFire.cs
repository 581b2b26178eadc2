/*
 * CampStart fades to black and back, two seconds each, then heals every party member by 8 HP; Camp
 * does nothing.
 */
using I2.Loc;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CampFire : MonoBehaviour
{
    public void Camp()
    {


    }


    public IEnumerator CampStart()
    {
        yield return UIManager.inst.FadeBlack_Out(2f);
        yield return UIManager.inst.FadeBlack_In(2f);
        foreach (Character user in PlayData.TSavedata.Party)
        {
            user.HealHP(8);
        }
    }
}
