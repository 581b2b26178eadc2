/*
 * Skill extension with no overrides, so it behaves exactly like the base Skill_Extended.
 */
using UnityEngine;

public class S_Null_ex : Skill_Extended
{
    public S_Null_ex()
    {

    }
}
