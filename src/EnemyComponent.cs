/*
 * Empty Unity component base class; C_Dochi, C_King and C_TheLight derive from it.
 */
using UnityEngine;

public class EnemyComponent : MonoBehaviour
{
    public EnemyComponent()
    {

    }
}
