using Map;
using GameDataEditor;
namespace EItem
{
    public class MessiahbladesPrototype : EquipBase, IP_PlayerTurn
    {
        public override void Init()
        {
            base.Init();
            PlusStat.atk = 1;
            PlusStat.hit = 3;
            PlusStat.dod = 5;
        }
        public void Turn()
        {
            // Adds one fresh card to the team each player turn.
            Skill data = new Skill();
            data.Init(new GDESkillData(GDEItemKeys.Skill_S_MessiahbladesPrototype),BChar,BChar.MyTeam);
            // isExcept keeps the card out of the deck, and AutoDelete 1 removes it after one use.
            data.NotCount = true;
            data.isExcept = true;//이게 있어야 덱에 안들어가기때문에 꼭 써줘야한다.
            data.AutoDelete = 1;//이게 어차피 바로 쓰일거니까 딱 1만 사용하고 삭제하는 코드
            BChar.MyTeam.Add(data.CloneSkill(), true);
        }
    }
}
