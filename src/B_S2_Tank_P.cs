using UnityEngine;

public class B_S2_Tank_P : Buff, IP_DamageTake
{
	// Removes itself if the SaveManager difficulty is not equal to 2.
	public override void Init()
	{
		base.Init();
		// This passive only works on difficulty 2. On any other difficulty it removes itself as
		// soon as it is set up.
		if(SaveManager.Difficalty != 2)
		{
			SelfDestroy();
		}
	}

	// If the attacker's HP is zero or less, it sets resist to true so the damage is not taken. 
	// Exceptions are made if the attacker is a Dummy or Lucy.
    public void DamageTake(BattleChar User, int Dmg, bool Cri, ref bool resist, bool NODEF = false, bool NOEFFECT = false)
	{
		// Damage from an attacker at 0 HP or less is resisted. Dummy and Lucy sources are still
		// let through.
		if (User.HP <= 0 && !User.Dummy && !User.IsLucy)
		{
			resist = true;
		}
	}
}
