/*
 * Empty skill extension that adds nothing beyond what Skill_Extended supplies.
 */
using GameDataEditor;
using UnityEngine;

public class S_Control_0_0 : Skill_Extended
{

}
