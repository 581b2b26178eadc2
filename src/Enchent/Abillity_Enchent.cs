/*
 * Enchantment scripts that only set PlusStat values, each after base.Init. The positive ones raise
 * one or a few stats, and Broken and uncomfortable each subtract one point. Heavy trades crit for
 * defence. The CurseEn variants give larger bonuses than their plain counterparts.
 */
using UnityEngine;
using GameDataEditor;
using I2.Loc;


namespace Enchent
{
    public class Enchent_dangerous : EquipBase
    {
        public override void Init()
        {
            base.Init();
            PlusStat.atk = 1;
        }

    }

    /// <summary>
    /// The only class here that touches DeadImmune.
    /// </summary>
    public class Enchent_Resistant : EquipBase
    {
        public override void Init()
        {
            base.Init();
            PlusStat.DeadImmune = 15;
        }

    }

    public class Enchent_precise : EquipBase
    {
        public override void Init()
        {
            base.Init();
            PlusStat.cri = 1;
            PlusStat.hit = 4;
        }

    }
    public class Enchent_sacred : EquipBase
    {
        public override void Init()
        {
            base.Init();
            PlusStat.reg = 2;
        }

    }

    public class Enchent_sharp : EquipBase
    {
        public override void Init()
        {
            base.Init();
            PlusStat.cri = 5;
        }

    }

    public class Enchent_magical : EquipBase
    {
        public override void Init()
        {
            base.Init();
            PlusStat.reg = 1;
            PlusStat.cri = 3;
        }

    }

    public class Enchent_warding : EquipBase
    {
        public override void Init()
        {
            base.Init();
            PlusStat.def = 7;
        }

    }

    /// <summary>
    /// Adds 10 to each of the three HIT_ values, mirroring Enchent_Impeccable's 10 to each of the
    /// three RES_ values.
    /// </summary>
    public class Enchent_dealy : EquipBase
    {

        public override void Init()
        {
            base.Init();
            PlusStat.HIT_CC = 10;
            PlusStat.HIT_DOT = 10;
            PlusStat.HIT_DEBUFF = 10;
        }

    }

    public class Enchent_Impeccable : EquipBase
    {
        public override void Init()
        {
            base.Init();
            PlusStat.RES_CC = 10;
            PlusStat.RES_DEBUFF = 10;
            PlusStat.RES_DOT = 10;
        }
    }

    /// <summary>
    /// Penetration 12 is the only penetration source among these enchantments.
    /// </summary>
    public class Enchent_Penetrating : EquipBase
    {
        public override void Init()
        {
            base.Init();
            PlusStat.Penetration = 12;
        }
    }

    public class Enchent_volant : EquipBase
    {
        public override void Init()
        {
            base.Init();
            PlusStat.dod = 5;
        }
    }

    /// <summary>
    /// Broken and uncomfortable are the only purely negative enchantments, costing one point of reg
    /// and atk respectively.
    /// </summary>
    public class Enchent_Broken : EquipBase
    {
        public override void Init()
        {
            base.Init();
            PlusStat.reg = -1;
        }
    }

    public class Enchent_uncomfortable : EquipBase
    {
        public override void Init()
        {
            base.Init();
            PlusStat.atk = -1;
        }
    }

    /// <summary>
    /// The net trade is -10 cri for +10 def.
    /// </summary>
    public class Enchent_heavy : EquipBase
    {
        public override void Init()
        {
            base.Init();
            PlusStat.cri = -10;
            PlusStat.def = 10;
        }
    }

    /// <summary>
    /// The CurseEn classes carry only gains. NightMare's atk 3 exceeds dangerous's atk 1, and
    /// Spike's cri 10 doubles sharp's 5.
    /// </summary>
    public class CurseEn_NightMare : EquipBase
    {
        public override void Init()
        {
            base.Init();
            PlusStat.atk = 3;
            PlusStat.cri = 3;
        }

    }

    public class CurseEn_Spike : EquipBase
    {
        public override void Init()
        {
            base.Init();
            PlusStat.cri = 10;
        }

    }

    /// <summary>
    /// The only enchantment here that adds maxhp.
    /// </summary>
    public class CurseEn_Giant : EquipBase
    {
        public override void Init()
        {
            base.Init();
            PlusStat.maxhp = 6;
        }

    }

    public class CurseEn_Dream : EquipBase
    {
        public override void Init()
        {
            base.Init();
            PlusStat.reg = 3;
            PlusStat.dod = 6;
        }

    }

    /// <summary>
    /// Combines spd 1 with dod 10, twice volant's dod 5.
    /// </summary>
    public class CurseEn_Rapid : EquipBase
    {
        public override void Init()
        {
            base.Init();
            PlusStat.spd = 1;
            PlusStat.dod = 10;
        }

    }

}
