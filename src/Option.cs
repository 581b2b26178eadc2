using System;

/// <summary>
/// The player's settings, saved inside NewSaveData. Language: 0 Korean, 1 English, 2 Japanese,
/// 3 Chinese, 4 Traditional Chinese. Difficulty: see the Difficulty enum. Volumes are percents.
/// resolution indexes Screen.resolutions; ScreenMode 0 exclusive, 1 maximised, 2 windowed.
/// Antialiasing, Shadow and DepthofField set to true turn that effect off, and Analytics set to
/// true turns analytics off.
/// </summary>
[Serializable]
public struct Option
{
	public int Language;

	public int Difficulty;

	public bool CasualMode;

	public int SoundMainVolume;

	public int SoundBGMVolume;

	public int SoundEffectVolume;

	public int resolution;

	public int ScreenMode;

	public bool VSync;

	public bool DepthofField;

	public bool Antialiasing;

	public int TextureQuality;

	public bool Shadow;

	public bool LowSpecMode;

	public bool Description_Details;

	public bool BattleAllyMute;

	public bool DeleteGlasses;

	public bool DefultSkillDelete;

	public bool ViewSkillNum;

	public bool Analytics;

	public bool FastMode;
}
