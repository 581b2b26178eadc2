using GameDataEditor;
namespace EItem
{
    public class CharginTarge : EquipBase
    {
        public override void Init()
        {
            base.Init();
            PlusPerStat.MaxHP = 10;
            PlusStat.dod = -8;
            PlusStat.hit = 3;
        }
        /// <summary>
        /// Damage bonus is set only during battle while Strength is on; it is reset when
        /// Strength turns off.
        /// </summary>
        public override void FixedUpdate()
        {
            base.FixedUpdate();
            if (BattleSystem.instance != null)
            {
                if (BChar.GetStat.Strength)
                {
                    PlusPerStat.Damage = 15;
                }
                else
                {
                    PlusPerStat.Damage = 0;
                }
            }
        }
    }
}
