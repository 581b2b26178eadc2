/*
 * Enemy component that only holds two GameObject references, Cross1 and Cross2.
 */
using GameDataEditor;
using UnityEngine;

public class C_TheLight : EnemyComponent
{
    public GameObject Cross1;
    public GameObject Cross2;
    public C_TheLight()
    {

    }
}
