/*
 * Enemy component that only holds two GameObject references, Phase_1_2 and Phase_2.
 */
using UnityEngine;

public class C_King : EnemyComponent
{
    public GameObject Phase_1_2;
    public GameObject Phase_2;
    public C_King()
    {

    }
}
