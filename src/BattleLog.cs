using System.Collections.Generic;
using UnityEngine;

//전투 로그에 들어갈 내용
public class BattleLog {
    public Skill UsedSkill; //사용한 스킬
    private List<BattleChar> _Targets; //스킬 타격자로 설정된 적들

    public int Turn; //몇번째 턴 일어난 일인지
    public BattleChar WhoUse; //스킬을 사용한 사람

    /// <summary>
    /// Never returns null; when unset, each read gives a fresh empty list, so adding to it is lost.
    /// </summary>
    public List<BattleChar> Targets {
        get {
            if (_Targets == null)
            {
                return new List<BattleChar>();
            }
            return _Targets;
        }
        set {
            _Targets = value;
        }
    }
}
