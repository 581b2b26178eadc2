/*
 * Marker extension with no behavior; P_Mement and P_Mement_0 look it up by name.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using Com.LuisPedroFonseca.ProCamera2D;
using Spine.Unity;
using I2.Loc;
using GameDataEditor;

public class Mement_Ex_0 : Skill_Extended
{
}
