/*
 * Marker buff with no behavior; B_Mement_P_S checks Lucy for it.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using Com.LuisPedroFonseca.ProCamera2D;
using Spine.Unity;
using I2.Loc;
using GameDataEditor;

public class B_Mement_LucyDraw_T : Buff
{
}
