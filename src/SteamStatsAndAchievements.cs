/*
 * Tracks a fixed table of Steam achievements and talks to Steam's user stats API. OnEnable records
 * the app's game ID and registers a callback for stored achievements. Update then asks Steam for
 * the current stats, retrying each frame until the request succeeds. The static Unlock and Lock
 * methods update the local flag and set or clear the achievement by its enum name. The callback
 * logs unlocks and progress for this game only.
 */
using Steamworks;
using UnityEngine;

internal class SteamStatsAndAchievements : MonoBehaviour
{
	/// <summary>
	/// Pairs an Achievement value with display text; m_bAchieved starts false and changes only
	/// through UnlockAchievement and LockAchievement.
	/// </summary>
	public class Achievement_t
	{
		public Achievement m_eAchievementID;

		public string m_strName;

		public string m_strDescription;

		public bool m_bAchieved;

		public Achievement_t(Achievement achievementID, string name, string desc)
		{
			m_eAchievementID = achievementID;
			m_strName = name;
			m_strDescription = desc;
			m_bAchieved = false;
		}
	}

	/// <summary>
	/// Member names are sent to Steam as API names via ToString, so renaming a member changes which
	/// achievement is set or cleared.
	/// </summary>
	public enum Achievement : int
	{
		ACHIEVEMENT_LUCY2,
		NEW_ACHIEVEMENT_1_3,
		NEW_ACHIEVEMENT_1_4,
		NEW_ACHIEVEMENT_1_5,
		NEW_ACHIEVEMENT_1_6,
		NEW_ACHIEVEMENT_1_7,
		NEW_ACHIEVEMENT_1_8,
		NEW_ACHIEVEMENT_1_9,
		NEW_ACHIEVEMENT_1_10,
		NEW_ACHIEVEMENT_1_11,
		NEW_ACHIEVEMENT_1_12,
		NEW_ACHIEVEMENT_1_13,
		NEW_ACHIEVEMENT_1_14,
		NEW_ACHIEVEMENT_1_15,
		NEW_ACHIEVEMENT_1_16,
		NEW_ACHIEVEMENT_1_17,
		NEW_ACHIEVEMENT_1_18,
		NEW_ACHIEVEMENT_1_19,
		NEW_ACHIEVEMENT_1_20
	}

	private CGameID m_GameID;

	private bool m_bRequestedStats;

	private bool m_bStatsValid;

	private float m_flGameFeetTraveled;

	private float m_ulTickCountGameStart;

	private double m_flGameDurationSeconds;

	protected Callback<UserAchievementStored_t> m_UserAchievementStored;

	/// <summary>
	/// Holds one entry per enum member, in the same order, so m_Achievements[(int)id] finds the
	/// entry for id.
	/// </summary>
	public static Achievement_t[] m_Achievements = new Achievement_t[19]
	{
		new Achievement_t(Achievement.ACHIEVEMENT_LUCY2, "Most important game element 'Jump'", "Jump!"),
		new Achievement_t(Achievement.NEW_ACHIEVEMENT_1_3, "Is this really necessary?", "Jump, but 4 times."),
		new Achievement_t(Achievement.NEW_ACHIEVEMENT_1_4, "Clear the game on Expert Difficulty.", "Clear Expert Difficulty"),
		new Achievement_t(Achievement.NEW_ACHIEVEMENT_1_5, "Clear the game with Azar.", "Hollowed Sword!"),
		new Achievement_t(Achievement.NEW_ACHIEVEMENT_1_6, "Clear the game with Joey.", "Master Alchemist"),
		new Achievement_t(Achievement.NEW_ACHIEVEMENT_1_7, "Clear the game with Lian.", "Parry Master"),
		new Achievement_t(Achievement.NEW_ACHIEVEMENT_1_8, "Clear the game with Miss Chain.", "Burnnn!"),
		new Achievement_t(Achievement.NEW_ACHIEVEMENT_1_9, "Clear the game with Pressel.", "Almighty Pressel..."),
		new Achievement_t(Achievement.NEW_ACHIEVEMENT_1_10, "Clear the game with Trisha", "Shadow"),
		new Achievement_t(Achievement.NEW_ACHIEVEMENT_1_11, "Clear the game with Hein.", "Fake Madness"),
		new Achievement_t(Achievement.NEW_ACHIEVEMENT_1_12, "Clear the game with Iron Heart", "You Shall Not Pass!"),
		new Achievement_t(Achievement.NEW_ACHIEVEMENT_1_13, "Clear the game with Silverstein.", "Sharpshooter"),
		new Achievement_t(Achievement.NEW_ACHIEVEMENT_1_14, "Clear the game with Sizz.", "So, is her name Eve?"),
		new Achievement_t(Achievement.NEW_ACHIEVEMENT_1_15, "Clear the game with Charon.", "Little Evil(?) Friend"),
		new Achievement_t(Achievement.NEW_ACHIEVEMENT_1_16, "Clear the game with Phoenix.", "*Burps*"),
		new Achievement_t(Achievement.NEW_ACHIEVEMENT_1_17, "Clear the game with Narhan.", "Master Psychologist"),
		new Achievement_t(Achievement.NEW_ACHIEVEMENT_1_18, "Clear the game with Huz.", "That Sound's Perfect"),
		new Achievement_t(Achievement.NEW_ACHIEVEMENT_1_19, "Clear the game with Selena & Helia.", "Perfect Rotation"),
		new Achievement_t(Achievement.NEW_ACHIEVEMENT_1_20, "Clear the game with Johan", "War of Arrows")
	};

	/// <summary>
	/// Nothing is set up when Steam is not initialized, and Update then returns early every frame.
	/// </summary>
	private void OnEnable()
	{
		if (SteamManager.Initialized)
		{
			m_GameID = new CGameID(SteamUtils.GetAppID());
			m_UserAchievementStored = Callback<UserAchievementStored_t>.Create(OnAchievementStored);
			m_bRequestedStats = false;
			m_bStatsValid = false;
		}
	}

	private void Update()
	{
		if (!SteamManager.Initialized)
		{
			return;
		}
		if (!m_bRequestedStats)
		{
			if (!SteamManager.Initialized)
			{
				m_bRequestedStats = true;
				return;
			}
			// RequestCurrentStats returns false on failure, which leaves m_bRequestedStats false
			// so the next frame tries again.
			m_bRequestedStats = SteamUserStats.RequestCurrentStats();
		}
	}

	public void AddDistanceTraveled(float flDistance)
	{
		m_flGameFeetTraveled += flDistance;
	}

	public static void UnlockAchievement(Achievement_t achievement)
	{
		achievement.m_bAchieved = true;
		SteamUserStats.SetAchievement(achievement.m_eAchievementID.ToString());
		// StoreStats uploads the change, and Steam reports the outcome through the
		// UserAchievementStored callback handled below.
		SteamUserStats.StoreStats();
	}

	public static void LockAchievement(Achievement_t achievement)
	{
		achievement.m_bAchieved = false;
		SteamUserStats.ClearAchievement(achievement.m_eAchievementID.ToString());
	}

	private void OnAchievementStored(UserAchievementStored_t pCallback)
	{
		// Ignores callbacks for other apps by comparing the stored CGameID as a 64-bit value.
		if ((ulong)m_GameID == pCallback.m_nGameID)
		{
			// A max progress of zero marks a full unlock; otherwise the callback reports progress
			// as a pair such as (3,10).
			if (pCallback.m_nMaxProgress == 0)
			{
				Debug.Log((object)("Achievement '" + pCallback.m_rgchAchievementName + "' unlocked!"));
			}
			else
			{
				Debug.Log((object)("Achievement '" + pCallback.m_rgchAchievementName + "' progress callback, (" + pCallback.m_nCurProgress + "," + pCallback.m_nMaxProgress + ")"));
			}
		}
	}
}
