/*
 * Enemy component that only holds two sprite references, Dochi1 and Dochi2.
 */
using UnityEngine;

public class C_Dochi : EnemyComponent
{
    public Sprite Dochi1;
    public Sprite Dochi2;
    public C_Dochi()
    {

    }
}
