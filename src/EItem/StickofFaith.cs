/*
 * Equipment whose atk and reg swap each frame by role: Support wearers get 6 atk and -3 reg,
 * everyone else 6 reg and -3 atk.
 */
using UnityEngine;
using Map;
using GameDataEditor;
namespace EItem
{
    public class StickofFaith : EquipBase
    {
        public override void Init()
        {
            base.Init();
            // These match the non-Support branch, which holds until FixedUpdate first runs; maxhp
            // 2 is never changed.
            PlusStat.reg = 6;
            PlusStat.atk = -3;
            PlusStat.maxhp = 2;
        }
        public override void FixedUpdate()
        {
            base.FixedUpdate();
            if (MyChar != null && MyChar.GetData.Role.Key == GDEItemKeys.CharRole_Role_Support)
            {
                PlusStat.atk = 6;
                PlusStat.reg = -3;
            }
            else
            {
                PlusStat.reg = 6;
                PlusStat.atk = -3;
            }
        }
    }
}
