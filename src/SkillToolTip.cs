/*
 * Fills a skill tooltip panel from a Skill, the caster's Stat and a
 * ToolTipWindow.SkillTooltipValues bundle. Input writes the name, cost and target label, then
 * builds one rich-text body from damage/heal figures, keyword labels, the data description and
 * extension texts. It also spawns keyword side windows under PlusTooltip, buff previews as
 * children and extension particles under SEPos. PlusTooltipsView creates the side windows, and
 * ViewBuffs merges buff tags into preview Buffs, stacking duplicates. Update reuses the Values
 * saved by Input to reopen the tooltip for PlusSkillView when Left Shift is pressed.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using GameDataEditor; using TMPro;

public class SkillToolTip : MonoBehaviour {

	public TextMeshProUGUI Name;
	public TextMeshProUGUI MP;
	public TextMeshProUGUI TargetType;
	public Image TargetTypeBack;
	public TextMeshProUGUI Desc;

	public Image SkillImage;

	/// <summary>
	/// Parent for keyword side windows; PlusTooltipsView may re-anchor it as a whole.
	/// </summary>
	public Transform PlusTooltip;

	public RectTransform MainTooltip;

	public VerticalLayoutGroup MainString;

	public Image IllustEdge;

	public Transform SEPos;

	public Image MpIcon;

	public GameObject MPIconObject;

	/// <summary>
	/// Linked skill preview built by Input; Update only acts while it is non-null.
	/// </summary>
	public Skill PlusSkillView;

	/// <summary>
	/// When true, the MP icon stays visible even if the skill's button does not request mana view.
	/// </summary>
	public bool ForceManaView;

	/// <summary>
	/// Saved by Input so Update can reopen a tooltip with the same parent, pivot and destroy
	/// settings.
	/// </summary>
	public ToolTipWindow.SkillTooltipValues Values;

	void Start()
    {
		
    }
    void Update()
    {
		// Left Shift reopens the tooltip for the linked skill, reusing the stored Values with the
		// final flag set to true.
		if (PlusSkillView != null && UnityEngine.Input.GetKeyDown(KeyCode.LeftShift))
        {
			ToolTipWindow.SkillToolTip(this.Values.ParentTransform, PlusSkillView, Values.data, Values.pivotx, Values.pivoty, Values.tooltipdestroy, Values.ViewSkill,true);
		}
    }

    /// <summary>
    /// Single entry point that populates the panel; it appends child objects, so each call adds
    /// windows and buff previews to whatever already exists.
    /// </summary>
    public void Input (Skill Skill, Stat _stat, ToolTipWindow.SkillTooltipValues skillvalues, bool View = false)
    {
		Values = skillvalues;

		// The linked skill is read from Values.SkillData, not from the Skill parameter, and is
		// built as a temporary skill for that data's Master and team.
		if(!string.IsNullOrEmpty(Values.SkillData.MySkill.PlusSkillView))
        {
			
			PlusSkillView = global::Skill.TempSkill(Values.SkillData.MySkill.PlusSkillView, Values.SkillData.Master, Values.SkillData.Master.MyTeam);
        }

		// Basic skills always keep the MP icon; other skills hide it unless their button has
		// ManaView or ForceManaView is set.
		if (!Skill.BasicSkill)
		{

			if (Skill.MyButton == null || Skill.MyButton.ManaView == false)
			{
				if(ForceManaView == false)
                {
					MPIconObject.SetActive(false);
				}

			}
		}

		GDESkillData Data = Skill.MySkill;

		if(Skill.Image_Skill != null)
        {
			SkillImage.sprite = Skill.Image_Skill;
		}

		Name.text = Data.Name;

		// Shows the skill's current AP by default; with View set it shows the base UseAp from the
		// data instead.
		int Cost = Skill.AP;

		if(View)
        {
			Cost = Data.UseAp;
        }

		MP.text = Cost.ToString();

		// Only these two categories recolor the illustration edge; any other category keeps the
		// prefab's color.
		if (Data.Category.Key == GDEItemKeys.SkillCategory_PublicSkill)
        {
			IllustEdge.color = Misc.HexColor("D2E9EB");
		}

		if (Data.Category.Key == GDEItemKeys.SkillCategory_DefultSkill)
		{
			IllustEdge.color = Misc.HexColor("7B75AA");
		}

		TargetType.text = SkillTarget(Data.Target);

		// Each enemy-targeting type recolors the target label background.
		if(Data.Target.Key == GDEItemKeys.s_targettype_all_enemy || Data.Target.Key == GDEItemKeys.s_targettype_enemy || Data.Target.Key == GDEItemKeys.s_targettype_enemy_PlusRandom || Data.Target.Key == GDEItemKeys.s_targettype_random_enemy)
        {
			TargetTypeBack.color = Misc.HexColor("AC392D");
		}

		// SkillTarget returns an empty string for unmapped target types, so the label background
		// is hidden for them.
		if(TargetType.text == string.Empty)
        {
			TargetTypeBack.gameObject.SetActive(false);
        }

		// NotCount skills swap the MP icon to sprite index 1 of that image data.
		if(Skill.NotCount)
        {
			MpIcon.sprite = new GDEImageDatasData(GDEItemKeys.ImageDatas_Image_MPQuick).Sprites[1];
		}

		// strings accumulates the whole body text; NumCom is a scratch buffer for one colored
		// value and is cleared after each use.
		string strings = string.Empty;
		string NumCom = string.Empty;

		GDESkillEffectData DMGSkillData = Data.Effect_Target;

		// With no target effect data, every damage, hit, crit and heal line is skipped.
		if (DMGSkillData != null)
		{
			if(DMGSkillData.DMG_Per != 0 || DMGSkillData.DMG_Base != 0)
            {
				strings += I2.Loc.ScriptLocalization.Battle_SkillTooltip.Damage + " ";

				// Only the percent part goes through PerToNum and the int cast; flat base and
				// bonus base are added afterwards.
				NumCom += ((int)Misc.PerToNum(_stat.atk, DMGSkillData.DMG_Per + Skill.PlusSkillPerStat.Damage) + DMGSkillData.DMG_Base + Skill.PlusSkillBaseStat.Target_BaseDMG).ToString();
						
				// With the details option on, a breakdown follows the total. Example: DMG_Per 100,
				// no percent bonus, DMG_Base 5, Target_BaseDMG 2 gives "<total> (100% +
				// <b>7</b>)".
				if (SaveManager.NowData.GameOptions.Description_Details)
				{
					bool EffectViewm = false;

					if (DMGSkillData.DMG_Per != 0 || DMGSkillData.DMG_Base != 0)
                    {
						EffectViewm = true;
						NumCom += " (";

                    }

				// The percent part is shown when either the data percent or the skill's percent
				// bonus is nonzero.
				if (DMGSkillData.DMG_Per != 0 || Skill.PlusSkillPerStat.Damage != 0)
				{
					NumCom += (DMGSkillData.DMG_Per + Skill.PlusSkillPerStat.Damage) + "%";
							
				}

					if (DMGSkillData.DMG_Per != 0)
					{ 
						if (DMGSkillData.DMG_Base != 0 || Skill.PlusSkillBaseStat.Target_BaseDMG != 0)
						{
							NumCom += " + ";
						}
					}

						// A nonzero bonus base makes the summed base bold, marking it as modified;
						// otherwise the plain data base is shown only when nonzero.
						if (Skill.PlusSkillBaseStat.Target_BaseDMG != 0)
						{
							NumCom += "<b>" + (DMGSkillData.DMG_Base + Skill.PlusSkillBaseStat.Target_BaseDMG) + "</b>";
						}
						else
						{
							if (DMGSkillData.DMG_Base != 0)
							{
								NumCom += (DMGSkillData.DMG_Base + Skill.PlusSkillBaseStat.Target_BaseDMG).ToString();

							}
						}

					if(EffectViewm)
                    {
						NumCom += ")";
					}
				}

				strings += ColorChange("FFC045", NumCom);
				NumCom = string.Empty;

				// NODOD suppresses the hit line. Team attacks always show it; other skills show it
				// only when the target is not an ally type.
				if(!Data.NODOD)
                {
					if(Skill.TeamAttack)
					{
						strings += "\n" + I2.Loc.ScriptLocalization.Battle_SkillTooltip.Hit + " ";
						strings += ColorChange("FFC045", (int)Misc.PerToNum(_stat.hit, DMGSkillData.HIT + Skill.PlusSkillStat.hit) + "%");

					}

					else if(Data.Target.Key != GDEItemKeys.s_targettype_ally && Data.Target.Key != GDEItemKeys.s_targettype_all_ally && Data.Target.Key != GDEItemKeys.s_targettype_otherally)
                    {
						strings += "\n" + I2.Loc.ScriptLocalization.Battle_SkillTooltip.Hit + " ";
						strings += ColorChange("FFC045", (int)Misc.PerToNum(_stat.hit, DMGSkillData.HIT + Skill.PlusSkillStat.hit) + "%");

					}
				}

				NumCom = string.Empty;
				strings += "\n" + I2.Loc.ScriptLocalization.Battle_SkillTooltip.Cri + " ";
				// Crit is a plain sum, not scaled. Example: stat cri 5, data CRI 10, bonus 0 gives
				// "15%".
				NumCom += (_stat.cri + DMGSkillData.CRI + Skill.PlusSkillStat.cri) + "%";
				strings += ColorChange("FFC045", NumCom);
				
			} 

			// Flat or percent healing takes precedence; the max-HP heal line below is used only
			// when both are zero.
			if(DMGSkillData.HEAL_Per != 0 || DMGSkillData.HEAL_Base != 0)
            {
				if(Skill.TargetForceHeal)
                {
					strings += I2.Loc.ScriptLocalization.Battle_SkillTooltip.ForceHeal + " ";
				}

				else
                {
					strings += I2.Loc.ScriptLocalization.Battle_SkillTooltip.Heal + " ";
				}
						
				NumCom += ((int)Misc.PerToNum(_stat.reg, DMGSkillData.HEAL_Per + Skill.PlusSkillPerStat.Heal) + DMGSkillData.HEAL_Base+Skill.PlusSkillBaseStat.Target_BaseHeal).ToString();
						

				if (SaveManager.NowData.GameOptions.Description_Details)
				{
					bool EffectViewm = false;
						

					if (DMGSkillData.HEAL_Per != 0 || DMGSkillData.HEAL_Base != 0)
                    {
						EffectViewm = true;
						NumCom += " (";

					}

					// Unlike damage, the heal percent is shown only when the data percent is
					// nonzero, even if a percent bonus exists.
					if (DMGSkillData.HEAL_Per != 0)
                    {
						NumCom += (DMGSkillData.HEAL_Per + Skill.PlusSkillPerStat.Heal) + "%";
							
					}

					if (DMGSkillData.HEAL_Per != 0)
					{
						if (DMGSkillData.HEAL_Base != 0 || Skill.PlusSkillBaseStat.Target_BaseHeal != 0)
						{
							NumCom += " + ";
						}
					}

						if (Skill.PlusSkillBaseStat.Target_BaseHeal != 0)
						{
						NumCom += "<b>" + (DMGSkillData.HEAL_Base + Skill.PlusSkillBaseStat.Target_BaseHeal) + "</b>";
						}
						else if (DMGSkillData.HEAL_Base != 0)
						{
							NumCom += (DMGSkillData.HEAL_Base).ToString();

						}



						

					if (EffectViewm)
					{
						NumCom += ")";
					}
				}
						
					

				strings += ColorChange("FFC045", NumCom);
				NumCom = string.Empty;

				strings += "\n" + I2.Loc.ScriptLocalization.Battle_SkillTooltip.Cri + " ";
				NumCom += (_stat.cri + DMGSkillData.CRI + Skill.PlusSkillStat.cri) + "%";
				strings += ColorChange("FFC045", NumCom);

			}
			//힐 MaxHP%
			else
				if (DMGSkillData.HEAL_MaxHpPer != 0)
            {
					if (Skill.TargetForceHeal)
					{
						strings += I2.Loc.ScriptLocalization.Battle_SkillTooltip.ForceHeal + " ";
					}

					else
					{
						strings += I2.Loc.ScriptLocalization.Battle_SkillTooltip.Heal + " ";
					}


                // The localized HealMaxHP template receives HEAL_MaxHpPer as format argument 0.
                NumCom += string.Format(I2.Loc.ScriptLocalization.Battle_SkillTooltip.HealMaxHP, DMGSkillData.HEAL_MaxHpPer);
                strings += ColorChange("FFC045", NumCom);
                NumCom = string.Empty;

                strings += "\n" + I2.Loc.ScriptLocalization.Battle_SkillTooltip.Cri + " ";
                NumCom += (_stat.cri + DMGSkillData.CRI + Skill.PlusSkillStat.cri) + "%";
                strings += ColorChange("FFC045", NumCom);
            }

		}

		// The Basic keyword counts toward the option section outside battle, or for a basic skill;
		// NoBasicSkill counts only outside battle.
		bool BasicViewm = false;

		if(Skill.BasicOption)
        {
			if(BattleSystem.instance == null || Skill.BasicSkill)
            {
				BasicViewm = true;
            }
        }

		if(Skill.MySkill.NoBasicSkill)
        {
			if(BattleSystem.instance == null)
            {
				BasicViewm = true;
			}
        }

		// Skill keywords get their side windows first, before the plus-skill and option windows.
		foreach(GDESkillKeywordData data in Skill.MySkill.PlusKeyWords)
        {
			PlusTooltipsView(data.Name, data.Desc);

		}

		bool PlusSkillViewm = false;

		if (!string.IsNullOrEmpty(Skill.MySkill.PlusSkillView))
        {
			PlusSkillViewm = true;
		}

		if (PlusSkillViewm)
		{
			// The plus-skill window is titled with the linked skill's data Name, bolded.
			PlusTooltipsView("<b>" + new GDESkillData(Skill.MySkill.PlusSkillView).Name + "</b>", I2.Loc.ScriptLocalization.Battle_Keyword.PlusSkillView);
		}

		// The option section is built only if at least one listed flag applies.
		if (Skill.NotCount || Skill.AutoDelete >=1 || Skill.NotCount || Skill.Disposable || Skill.isExcept || Skill.IsWaste || Skill.IgnoreTaunt || BasicViewm || Skill._Counting >= 1 || Skill.Track || Skill.TargetChainHeal || Skill.NotChuck)
        {

			// Viewm lists options that get side windows; se lists colored inline labels.
			// AutoDelete and NoBasicSkill produce only inline labels.
			List<SKILLOPTION> Viewm = new List<SKILLOPTION>();
			List<string> se = new List<string>();

			// A separator is inserted only after existing text, so the body never starts with one.
			if(strings != string.Empty)
            {
				strings += Misc.InputLine(30);
            }


			if (Skill.BasicOption)
			{
				if (BattleSystem.instance == null || Skill.BasicSkill)
				{
					se.Add(ColorChange("FFC045", I2.Loc.ScriptLocalization.Battle_Keyword.Basic));
					Viewm.Add(SKILLOPTION.BASIC);
				}
			}

			if (Skill.TargetChainHeal)
			{
				se.Add(ColorChange("FFC045", new GDESkillKeywordData(GDEItemKeys.SkillKeyword_KeyWord_ChainHeal).Name));
				Viewm.Add(SKILLOPTION.CHAINHEAL);
			}

			if (Skill._Counting >= 1)
			{
				se.Add(ColorChange("FFC045", I2.Loc.ScriptLocalization.Battle_Keyword.Count + " " + Skill._Counting.ToString()));
				Viewm.Add(SKILLOPTION.COUNTING);
			}



			if (Skill.isExcept)
			{
				se.Add(ColorChange("FF3535FF",   I2.Loc.ScriptLocalization.Battle_Keyword.Except));
				Viewm.Add(SKILLOPTION.EXCEPT);
			}



			// Disposable is not shown when isExcept is also set.
			if (Skill.Disposable && !Skill.isExcept)
			{
				se.Add(ColorChange("FFC045",    I2.Loc.ScriptLocalization.Battle_Keyword.OneTime));
				Viewm.Add(SKILLOPTION.ONETIME);
			}



			if (Skill.NotCount)
			{
				se.Add(ColorChange("FFC045",    I2.Loc.ScriptLocalization.Battle_Keyword.Quick));
				Viewm.Add(SKILLOPTION.SWIFT);
			}

			if (Skill.Track)
			{
				se.Add(ColorChange("FFC045",    I2.Loc.ScriptLocalization.Battle_Keyword.Track));
				Viewm.Add(SKILLOPTION.TRACK);
			}

			if (Skill.IgnoreTaunt)
			{
				se.Add(ColorChange("FFC045",    I2.Loc.ScriptLocalization.Battle_Keyword.IgnoreTaunt));
				Viewm.Add(SKILLOPTION.IGNORETAUNT);
			}

			if (Skill.AutoDelete >= 1)
			{
				// The AutoDelete count is inserted into the localized Autodelete template.
				se.Add(ColorChange("FF3535FF",   string.Format(I2.Loc.ScriptLocalization.Battle_Keyword.Autodelete, Skill.AutoDelete)));
			}
				

			if (Skill.NotChuck)
			{
				se.Add(ColorChange("FF3535FF",   I2.Loc.ScriptLocalization.Battle_Keyword.Fixed));
				Viewm.Add(SKILLOPTION.FIXED);
			}


			// Waste is hidden when the skill is also NotChuck or isExcept.
			if (Skill.IsWaste && Skill.NotChuck == false && Skill.isExcept == false)
			{
				se.Add(ColorChange("FF3535FF",    I2.Loc.ScriptLocalization.Battle_Keyword.Waste));
				Viewm.Add(SKILLOPTION.VOID);
			}


			if (Skill.MySkill.NoBasicSkill)
			{
				if (BattleSystem.instance == null)
				{
					se.Add(ColorChange("FF3535FF",  I2.Loc.ScriptLocalization.Battle_Keyword.NoBasicSkill));
				}
			}

			foreach(SKILLOPTION so in Viewm)
            {
				PlusTooltipsView(so);
			}

			// All inline labels are joined by Misc.DesStringsRest and appended after the side
			// windows are created.
			strings += Misc.DesStringsRest(se);

		}

		if (Data.Description != string.Empty)
		{
			if (strings != string.Empty)
			{
				strings += Misc.InputLine(30);

			}
			string Desc = Data.Description;

			// Text from the <Hard> marker onward is dropped unless Difficalty is 2; when it is 2,
			// the marker becomes a red color tag plus sprite 4.
			if (SaveManager.Difficalty != 2 && Desc.Contains("<Hard>"))
            {

				Desc = Desc.Substring(0, Desc.IndexOf("<Hard>"));
			}

			else
            {
				if(SaveManager.Difficalty == 2 && Desc.Contains("<Hard>"))
                {
					Desc = Desc.Replace("<Hard>", "<color=#FF0000><sprite=4>");
                }
            }
					

			// Extensions with no Data, or with Data whose IsIcon is null, rewrite the description
			// in AllExtendeds order, each receiving the previous result.
			foreach(Skill_Extended skill_s in Skill.AllExtendeds)
            {
				bool SkillOver = false;

				if(skill_s.Data == null)
                {
					SkillOver = true;
				}

				if(skill_s.Data != null && skill_s.Data.IsIcon == null)
                {
					SkillOver = true;
				}

				if(SkillOver)
                {
					Desc = skill_s.DescExtended(Desc);
				}
			}

			strings += ColorChange("BAB6EC", Desc);

		}
				// The same Data/IsIcon filter selects extensions whose ExtendedDes text is
				// appended after the description, separated only when both sides are non-empty.
				foreach (Skill_Extended ex in Skill.AllExtendeds)
				{
					if (ex.ExtendedDes() != null)
					{
				bool ex_s = false;

				if(ex.Data == null)
                {
					ex_s = true;
                }

				if(ex.Data != null && ex.Data.IsIcon == null)
                {
					ex_s = true;
				}

				if(ex_s)
                {
					if (strings != string.Empty && ex.ExtendedDes() != string.Empty)
					{
						strings += Misc.InputLine(30);

					}


					strings += ex.ExtendedDes();
				}


					}

				}

				// Target and self buff tags from all extensions are collected, then ordered by
				// Buff.BuffsSort against the matching effect data.
				List<BuffTag> BuffList = new List<BuffTag>();
		List<BuffTag> SelfBuffList = new List<BuffTag>();

		foreach (Skill_Extended skill_e in Skill.AllExtendeds)
        {
			BuffList.AddRange(skill_e.TargetBuff);
			SelfBuffList.AddRange(skill_e.SelfBuff);

		}

		BuffList = Buff.BuffsSort(Data.Effect_Target, BuffList);
		SelfBuffList = Buff.BuffsSort(Data.Effect_Self, SelfBuffList);

		List<BuffTag> BuffList_Total = new List<BuffTag>();

		BuffList_Total.AddRange(BuffList);
		BuffList_Total.AddRange(SelfBuffList);

		// Bonus chances are added in place to the tag objects taken from the extensions, by tag
		// type: DOT, Debuff or CrowdControl.
		foreach(BuffTag bt in BuffList_Total)
        {
			if(bt.BuffData.BuffTag.Key == GDEItemKeys.BuffTag_DOT)
            {
				bt.PlusTagPer = (int)Skill.PlusSkillStat.HIT_DOT + bt.PlusTagPer;
            }

			if (bt.BuffData.BuffTag.Key == GDEItemKeys.BuffTag_Debuff)
			{
				bt.PlusTagPer = (int)Skill.PlusSkillStat.HIT_DEBUFF + bt.PlusTagPer;
			}

			if (bt.BuffData.BuffTag.Key == GDEItemKeys.BuffTag_CrowdControl)
			{
				bt.PlusTagPer = (int)Skill.PlusSkillStat.HIT_CC + bt.PlusTagPer;
			}
		}

		//SkillStat에 대상에게 BUFF에 대한 추가 조정값이 추가 됨.


		foreach (Buff I in ViewBuffs(BuffList, Skill.Master))
		{
			GameObject TooltipBuff = (GameObject)Instantiate(Resources.Load("Prefebs/BuffToolTip"));
			TooltipBuff.transform.SetParent(this.transform);

			// Target buffs are passed 1 and self buffs 2 as BuffTooltip's second argument.
			TooltipBuff.GetComponent<BuffTooltip>().Input(I, 1, null);
			Misc.UIInit(TooltipBuff);
		}

		foreach (Buff I in ViewBuffs(SelfBuffList, Skill.Master))
		{
			GameObject TooltipBuff = (GameObject)Instantiate(Resources.Load("Prefebs/BuffToolTip"));
			TooltipBuff.transform.SetParent(this.transform);

			TooltipBuff.GetComponent<BuffTooltip>().Input(I, 2, null);
			Misc.UIInit(TooltipBuff);
		}

		Desc.text = strings;

		// An empty body hides the main text block entirely.
		if (Desc.text == string.Empty)
        {
			MainString.gameObject.SetActive(false);
        }


		// Only extensions with ParticleOn and SkillParticleNoTooltip false spawn their particle
		// object under SEPos; every child ParticleSystem's shape is rescaled and its renderer's
		// sorting order set.
		foreach (Skill_Extended SkillE in Skill.AllExtendeds)
		{
			if (SkillE.ParticleOn)
			{
				if (SkillE.SkillParticleNoTooltip == false)
				{
					GameObject Effect = Misc.UIInst(SkillE.SkillParticleObject, SEPos);
					foreach (ParticleSystem p in Effect.GetComponentsInChildren<ParticleSystem>())
					{
						ParticleSystem.ShapeModule shape = p.shape;
						if (shape.shapeType == ParticleSystemShapeType.SingleSidedEdge)
						{
							shape.scale = new Vector3(1.45f, 1f, 1f);
							shape.position = new Vector3(0f, 0.95f, 0f);
						}
						else
						{
							shape.scale = new Vector3(440, 280);
						}
						p.GetComponent<Renderer>().sortingOrder = 85;
					}
				}
			}
		}


	}

	/// <summary>
	/// Maps an option to its bolded localized name and description, then delegates window creation
	/// to the string overload; an option without a case produces a window with empty text.
	/// </summary>
	public void PlusTooltipsView(SKILLOPTION so)
    {
		string Name = string.Empty;
		string Desc = string.Empty;


		switch(so)
        {
			case SKILLOPTION.COUNTING:
				Name = "<b>"+I2.Loc.ScriptLocalization.Battle_Keyword.Count+"</b>";
				Desc = I2.Loc.ScriptLocalization.Battle_Keyword.Count_Desc;
		
				break;

			case SKILLOPTION.BASIC:
				Name = "<b>"+I2.Loc.ScriptLocalization.Battle_Keyword.Basic+"</b>";
				Desc = I2.Loc.ScriptLocalization.Battle_Keyword.Basic_Desc;
		
				break;

			case SKILLOPTION.EXCEPT:
				Name = "<b>"+I2.Loc.ScriptLocalization.Battle_Keyword.Except+"</b>";
				Desc = I2.Loc.ScriptLocalization.Battle_Keyword.Except_Desc;
		
				break;

			case SKILLOPTION.FIXED:
				Name = "<b>"+I2.Loc.ScriptLocalization.Battle_Keyword.Fixed+"</b>";
				Desc = I2.Loc.ScriptLocalization.Battle_Keyword.Fixed_Desc;
		
				break;
			case SKILLOPTION.ONETIME:
				Name = "<b>"+I2.Loc.ScriptLocalization.Battle_Keyword.OneTime+"</b>";
				Desc = I2.Loc.ScriptLocalization.Battle_Keyword.OneTime_Desc;
		
				break;
			case SKILLOPTION.SWIFT:
				Name = "<b>"+I2.Loc.ScriptLocalization.Battle_Keyword.Quick+"</b>";
				// SWIFT uses the casual description when GameOptions.Difficulty is 1.
				if(SaveManager.NowData.GameOptions.Difficulty == 1)
                {
					Desc = I2.Loc.ScriptLocalization.Battle_Keyword.Quick_Desc_Casual;
				}
				else
                {
					Desc = I2.Loc.ScriptLocalization.Battle_Keyword.Quick_Desc;
				}
				
				break;
			case SKILLOPTION.VOID:
				Name = "<b>"+I2.Loc.ScriptLocalization.Battle_Keyword.Waste+"</b>";
				Desc = I2.Loc.ScriptLocalization.Battle_Keyword.Waste_Desc;
		
				break;

			case SKILLOPTION.IGNORETAUNT:
				Name = "<b>"+I2.Loc.ScriptLocalization.Battle_Keyword.IgnoreTaunt+"</b>";
				Desc = I2.Loc.ScriptLocalization.Battle_Keyword.IgnoreTaunt_Desc;
				
				break;

			case SKILLOPTION.TRACK:
				Name = "<b>"+I2.Loc.ScriptLocalization.Battle_Keyword.Track+"</b>";
				Desc = I2.Loc.ScriptLocalization.Battle_Keyword.Track_Desc;
				
				break;
			case SKILLOPTION.CHAINHEAL:
				// CHAINHEAL reads name and description from keyword data, not from the localized
				// Battle_Keyword table.
				GDESkillKeywordData ChainHealData = new GDESkillKeywordData(GDEItemKeys.SkillKeyword_KeyWord_ChainHeal);
				Name = "<b>" + ChainHealData.Name + "</b>";
				Desc = ChainHealData.Desc;

				break;

		}

		PlusTooltipsView(Name, Desc);
	}

	//Plus, CC

	public void PlusTooltipsView(string Name, string Desc)
    {
		// Names arriving from the option overload are already bolded, so they end up wrapped
		// twice.
		Name = "<b>" + Name + "</b>";

		// Creates a ToolTipWindow prefab under PlusTooltip, pivoted top-left, with a 200-wide
		// description that keeps its height, and font size 19.
		GameObject Plus1 = (GameObject)Instantiate(Resources.Load("Prefebs/ToolTipWindow"), PlusTooltip.transform);

		Plus1.GetComponent<ToolTipWindow>().Description.text = Name+"\n"+Desc;
		Plus1.GetComponent<RectTransform>().pivot = new Vector2(0, 1);
		Plus1.GetComponent<ToolTipWindow>().Description.GetComponent<RectTransform>().sizeDelta = new Vector2(200, Plus1.GetComponent<ToolTipWindow>().Description.GetComponent<RectTransform>().sizeDelta.y);
		Plus1.GetComponent<ToolTipWindow>().Description.fontSize = 19;


		Plus1.transform.localPosition = Vector3.zero;

		// Toggling the fitter and calling SetLayoutVertical forces the window to take its content
		// size now, before the screen check measures it.
		ContentSizeFitter fitter = Plus1.GetComponent<ContentSizeFitter>();
		fitter.enabled = false;
		fitter.SetLayoutVertical(); 
		fitter.enabled = true;

		// When Misc.ScreenDetectcheck reports true for the new window, the whole PlusTooltip
		// container is anchored top-left and shifted to x -240, moving every side window together.
		if(Misc.ScreenDetectcheck(Plus1.transform.GetComponent<RectTransform>()))
        {
			RectTransform Plus = PlusTooltip.GetComponent<RectTransform>();
			Plus.anchorMin = new Vector2(0, 1);
			Plus.anchorMax = new Vector2(0, 1);
			Plus.anchoredPosition = new Vector3(-240, 0, 0);
        }

	}

	


	/// <summary>
	/// Converts tags to preview Buffs, skipping hidden ones. The first tag of a key creates a Buff
	/// via DataToBuff carrying that tag's PlusTagPer; later tags of the same key only add a stack.
	/// </summary>
	public List<Buff> ViewBuffs(List<BuffTag> SkillBuffs, BattleChar Master)
    {
		//버프리스트 리턴.
		List<Buff> Buffs = new List<Buff>();
		int i = 0;

		//불려온 버프 데이터에서
		foreach (BuffTag Manager in SkillBuffs)
		{
			if(Manager.BuffData.Hide == false)
            {
				GameDataEditor.GDEBuffData BuffData = new GameDataEditor.GDEBuffData(Manager.BuffData.Key);
				
					//현 스킬에서 부여하는 스택이.


					bool Overlap = false;

					foreach (Buff BuffCompare in Buffs)
					{
						if (BuffCompare.BuffData.Key == BuffData.Key)
						{
							// Stack cap is MaxStack, or 1 when MaxStack is zero or negative; at
							// the cap the oldest entry at index 0 is removed before the new one is
							// added.
							int BuffStack = BuffData.MaxStack;
							if (BuffData.MaxStack <= 0)
							{
								BuffStack = 1;
							}

							//현재 스택이 데이터의 스택보다 큰지 검사.
							if (BuffCompare.StackNum >= BuffStack)
							{
								BuffCompare.StackInfo.RemoveAt(0);
							}

							//비교되는 버프의 스택 추가.
							StackBuff BuffIn = new StackBuff();
							// A new stack lasts the data LifeTime truncated to int and is credited
							// to Master.
							BuffIn.RemainTime = (int)BuffData.LifeTime;
							BuffIn.UseState = Master;
							BuffCompare.StackInfo.Add(BuffIn);
							BuffCompare.FirstTurn = false;

							// Init runs after stacks change so the preview reflects the new stack
							// list.
							BuffCompare.Init();
							Overlap = true;
							break;

						}
					}

					if (Overlap == false)
					{
						Buff NewBuff = Buff.DataToBuff(BuffData, null, Master, -1, true);

						NewBuff.PlusTagPer = Manager.PlusTagPer;
						Buffs.Add(NewBuff);
					}
			}

			i++;
		}

		return Buffs;


	}

	/// <summary>
	/// Wraps text in a TextMeshPro color tag; ColorChange("FFC045", "12%") gives
	/// "&lt;color=#FFC045&gt;12%&lt;/color&gt;".
	/// </summary>
	public static string ColorChange(string ColorCode, string Num)
	{
		return "<color=#" + ColorCode + ">" + Num + "</color>"; ;

	}

	/// <summary>
	/// Maps target type keys to labels, mostly localized; enemy_PlusRandom shares the Enemy label,
	/// and two types return fixed literals instead of lookups.
	/// </summary>
	public static string SkillTarget(GDEs_targettypeData TargetType)
    {

		if(TargetType.Key == GDEItemKeys.s_targettype_ally)
        {
			return I2.Loc.ScriptLocalization.Battle_Target.Ally;
        }

		if(TargetType.Key == GDEItemKeys.s_targettype_all_ally)
        {
			return I2.Loc.ScriptLocalization.Battle_Target.All_Ally;
        }

		if(TargetType.Key == GDEItemKeys.s_targettype_all_enemy)
        {
			return I2.Loc.ScriptLocalization.Battle_Target.All_Enemy;
        }

		if(TargetType.Key == GDEItemKeys.s_targettype_enemy)
        {
			return I2.Loc.ScriptLocalization.Battle_Target.Enemy;
        }

		if(TargetType.Key == GDEItemKeys.s_targettype_enemy_PlusRandom)
        {
			return I2.Loc.ScriptLocalization.Battle_Target.Enemy;
        }
		if(TargetType.Key == GDEItemKeys.s_targettype_random_enemy)
        {
			return I2.Loc.ScriptLocalization.Battle_Target.Random_Enemy;
        }

		if(TargetType.Key == GDEItemKeys.s_targettype_self)
        {
			return I2.Loc.ScriptLocalization.Battle_Target.Self;
        }

		if(TargetType.Key == GDEItemKeys.s_targettype_eve)
        {
			return "이브의 대상";
        }

		if(TargetType.Key == GDEItemKeys.s_targettype_otherally)
        {
			return I2.Loc.ScriptLocalization.Battle_Target.OtherAlly;
        }

		if(TargetType.Key == GDEItemKeys.s_targettype_deathally)
        {
			return "전투 불능 아군";
        }

		if(TargetType.Key == GDEItemKeys.s_targettype_all)
        {
			return I2.Loc.ScriptLocalization.Battle_Target.ALL;
        }

		if(TargetType.Key == GDEItemKeys.s_targettype_all_onetarget)
        {
			return I2.Loc.ScriptLocalization.Battle_Target.OneTarget;
        }

		if(TargetType.Key == GDEItemKeys.s_targettype_skill)
        {
			return I2.Loc.ScriptLocalization.Battle_Target.Skill;
        }

		if (TargetType.Key == GDEItemKeys.s_targettype_allskill)
		{
            return I2.Loc.ScriptLocalization.Battle_Target.AllSkill;
        }

		// Unmapped keys return empty, which Input uses to hide the target label background.
		return string.Empty;
    }
}
