using UnityEngine;

/// <summary>
/// The game's Game Center wrapper: run counters, the achievement flags saved as "ACH_" keys, and
/// scores and achievements reported through Social.
/// </summary>
[System.Serializable]
public class GameCenterPlugin : MonoBehaviour
{
	/// <summary>
	/// Achievement flags in the order of their ids, so id 19 is ACH_Most_Wanted_4.
	/// </summary>
	[System.NonSerialized]
	public static string[] ACHIEVEMENTS = {
		"ACH_Novice_Driver", "ACH_Novice_Collector", "ACH_Ramp_Cars",
		"ACH_Amateur_Driver", "ACH_Amateur_Collector", "ACH_Hit_Cars",
		"ACH_Pro_Driver", "ACH_Pro_Collector", "ACH_Ramp_Bus",
		"ACH_Skillful_Driver", "ACH_Cash_King", "ACH_Hit_Cops",
		"ACH_Repair_King", "ACH_Street_King", "ACH_Nitrous_King",
		"ACH_Little_Help", "ACH_I_Love_This_Game", "ACH_I_Want_More",
		"ACH_Most_Wanted_4", "ACH_Most_Wanted_3", "ACH_Most_Wanted_2", "ACH_The_Most_Wanted"
	};

	public int RAMP_BUS_COUNT;
	public int RAMP_CARS_COUNT;
	public int SKILLFUL_COUNT;
	public int HIT_CARS_COUNT;
	public int HIT_COPS_COUNT;
	public int REPAIR_USE_COUNT;
	public int NITRO_USE_COUNT;

	public bool ACH_Novice_Driver;
	public bool ACH_Novice_Collector;
	public bool ACH_Ramp_Cars;
	public bool ACH_Amateur_Driver;
	public bool ACH_Amateur_Collector;
	public bool ACH_Hit_Cars;
	public bool ACH_Pro_Driver;
	public bool ACH_Pro_Collector;
	public bool ACH_Ramp_Bus;
	public bool ACH_Skillful_Driver;
	public bool ACH_Cash_King;
	public bool ACH_Hit_Cops;
	public bool ACH_Repair_King;
	public bool ACH_Street_King;
	public bool ACH_Nitrous_King;
	public bool ACH_Little_Help;
	public bool ACH_I_Love_This_Game;
	public bool ACH_I_Want_More;
	public bool ACH_Most_Wanted_4;
	public bool ACH_Most_Wanted_3;
	public bool ACH_Most_Wanted_2;
	public bool ACH_The_Most_Wanted;

	public virtual void Awake()
	{
		// Registered before _GameManager.Start, whose LoadGame reads the flags through it.
		_GameManager.GAMECENTER = this;
		DontDestroyOnLoad(gameObject);
	}

	public virtual void resetCounters()
	{
		RAMP_BUS_COUNT = 0;
		RAMP_CARS_COUNT = 0;
		SKILLFUL_COUNT = 0;
		HIT_CARS_COUNT = 0;
		HIT_COPS_COUNT = 0;
		REPAIR_USE_COUNT = 0;
		NITRO_USE_COUNT = 0;
	}

	/// <summary>
	/// A flag is earned when its key holds 1, the form the shop writes.
	/// </summary>
	public virtual void loadAchievements()
	{
		foreach (string ach in ACHIEVEMENTS)
			GetType().GetField(ach).SetValue(this, PlayerPrefs.GetInt(ach) == 1);
	}

	public virtual void reset()
	{
		foreach (string ach in ACHIEVEMENTS)
		{
			GetType().GetField(ach).SetValue(this, false);
			PlayerPrefs.DeleteKey(ach);
		}
		resetCounters();
	}

	public virtual void submitHighScore(int score)
	{
		Social.ReportScore(score, "busted_highscore", null);
	}

	public virtual void newAchievement(int id)
	{
		Social.ReportProgress(ACHIEVEMENTS[id - 1], 100, null);
	}

	public virtual void Leaderboard()
	{
		Social.ShowLeaderboardUI();
	}

	public virtual void Main()
	{
	}
}
