using UnityEngine;

/// <summary>
/// The player's choices and coins, shared by every page. Level and bike numbers are 1-based; the
/// coins are kept in PlayerPrefs so they last.
/// </summary>
public static class GameManager {

	public static int selectedlevel = 1;
	public static int selectedbike = 1;

	public static int SavedCoins {
		get { return PlayerPrefs.GetInt("SavedCoins", 0); }
		set { PlayerPrefs.SetInt("SavedCoins", value); }
	}
}
