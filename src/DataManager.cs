/*
 * Static persistence over Unity PlayerPrefs for the player's level, coin balance, lifetime coins,
 * ad flag and day tracking, plus the shop's upgrade definitions. Every key passes through the
 * wrappers, which append VERSION, so changing that suffix hides all earlier saves from these
 * methods. Coins are stored as strings so they can hold long values. The ShopDB fields each read
 * and write their own level through GetInt and SetInt.
 */
using UnityEngine;
using System;

namespace SytaVex {
	public class DataManager {
		private static string VERSION = "1";

		// Stats
		public static int DEFAULT_LEVEL = 1;
		public static int DEFAULT_COINS = 0;
		/// <summary>
		/// The arguments are: key, label, base price, value at level 1, step per level, max value,
		/// growth mode, whether Reset copies the area level, unit suffix and number format.
		/// </summary>
		public static ShopDB iBlocksHealth = new ShopDB("blocks-health", "Blocks' health", 10, 1f, 1f, 500f, ShopDB.Mode.Default, true);
		public static ShopDB iBallsNb = new ShopDB("balls-nb", "Balls' number", 50, 0f, 1f, 50f, ShopDB.Mode.Default, true);
		public static ShopDB iBallsSpeed = new ShopDB("balls-speed", "Balls' speed", 50, 500f, 25f, 3000f, ShopDB.Mode.Default, true, "m/s");
		/// <summary>
		/// In Exp mode the spawn interval starts at 3 s and is multiplied by 0.95 per level, until
		/// the next level would drop below 0.05 s.
		/// </summary>
		public static ShopDB iBallsSpawn = new ShopDB("balls-spawn", "Balls' spawn", 30, 3f, .95f, 0.05f, ShopDB.Mode.Exp, true, "s", "0.00");
		public static ShopDB iBallsPower = new ShopDB("balls-power", "Balls' power", 10, 1f, 1f, 500f, ShopDB.Mode.Default, true);
		public static ShopDB iRotationSpeed = new ShopDB("rotation-speed", "Rotation' speed", 20, 1f, .5f, 50f, ShopDB.Mode.Default, true, "deg/s");
		public static ShopDB iDiamondNb = new ShopDB("diamond-nb", "Diamond' number", 750, 0f, 1f, 100f, ShopDB.Mode.Default, false);
		public static ShopDB iDiamondDollar = new ShopDB("diamond-dollar", "Diamond' dollar", 1000, 100f, 100f, 10000f, ShopDB.Mode.Default, false, "", "C0");
		public static ShopDB iFingerSize = new ShopDB("finger-size", "Finger' size", 50, 1f, .25f, 50f, ShopDB.Mode.Default, true, "x");
		public static ShopDB iFingerPower = new ShopDB("finger-power", "Finger' power", 20, 1f, 1f, 200f, ShopDB.Mode.Default, true);
		public static ShopDB iBallsRedNb = new ShopDB("ballsred-nb", "Red Balls' number", 100000, 0f, 1f, 10f, ShopDB.Mode.Default, false);
		public static ShopDB iRocketNb = new ShopDB("rocket-nb", "Rocket' number", 1000000, 0f, 1f, 3f, ShopDB.Mode.Default, false);

		// Area
		public static ShopDB irAreaSize = new ShopDB("area-size", "Area' size", 0, 1f, 1f, 30f, ShopDB.Mode.Default, false, "x");

		// User
		private static string LEVEL = "LEVEL";
		private static string COINS = "COINS";
		private static string COINSTOTAL = "COINSTOTAL";
		private static string ADSSHOW = "ADSSHOW";
		private static string DAYSTART = "DAYSTART";
		private static string DAYLAST = "DAYLAST";
		private static string BALLS_SPEED = "BALLS_SPEED";
		private static string BALLS_SPOWN = "BALLS_SPOWN";

		//********* PLAYERPREFS WRAPPERS

		public static void SetInt(string key, int value) {
			PlayerPrefs.SetInt(key + VERSION, value);
		}

		public static void SetFloat(string key, float value) {
			PlayerPrefs.SetFloat(key + VERSION, value);
		}
		
		public static void SetString(string key, string value) {
			PlayerPrefs.SetString(key + VERSION, value);
		}

		public static int GetInt(string key, int defaultValue = 0) {
			return PlayerPrefs.GetInt(key + VERSION, defaultValue);
		}

		public static float GetFloat(string key, float defaultValue = 0f) {
			return PlayerPrefs.GetFloat(key + VERSION, defaultValue);
		}
		
		public static string GetString(string key, string defaultValue = "") {
			return PlayerPrefs.GetString(key + VERSION, defaultValue);
		}

		public static void DeleteKey(string key) {
			PlayerPrefs.DeleteKey(key + VERSION);
		}

		/// <summary>
		/// Unlike DeleteKey, this clears every PlayerPrefs entry regardless of the version suffix.
		/// </summary>
		public static void DeleteAll() {
			PlayerPrefs.DeleteAll();
		}

		public static void ForceSave() {
			PlayerPrefs.Save();
		}

		//********* COINS

		public static int GetCoins (int coins, int nb) {
			// The price grows with the square of nb, so 10 coins at nb 3 gives 90.
			return coins * nb * nb;
		}

		//********* LEVEL

		public static int GetLevel() {
			return GetInt(LEVEL, DEFAULT_LEVEL);
		}

		public static int NextLevel() {
			int level = GetLevel() + 1;
			SetInt(LEVEL, level);
			return level;
		}

		//********* COINS

		public static long GetCoins() {
			// If the parsed string equals the default of zero, the int form of the same key is
			// read instead, so a missing string falls back to it.
			long coins = Convert.ToInt64(GetString(COINS, "" + DEFAULT_COINS));
			if(coins == DEFAULT_COINS) {
				coins = GetInt(COINS, DEFAULT_COINS);
			}
			return coins;
		}

		public static long GetCoinsTotal() {
			long coins = Convert.ToInt64(GetString(COINSTOTAL, "" + DEFAULT_COINS));
			if(coins == DEFAULT_COINS) {
				coins = GetInt(COINSTOTAL, DEFAULT_COINS);
			}
			return coins;
		}

		public static long AddCoinsTotal(long coins) {
			long newCoin = GetCoinsTotal() + coins;
			SetString(COINSTOTAL, "" + newCoin);
			return newCoin;
		}

		public static long AddCoins(long coins) {
			long newCoin = GetCoins() + coins;
			SetString(COINS, "" + newCoin);
			// Earned coins also raise the lifetime total; SpendCoins below does not lower it.
			AddCoinsTotal(coins);
			return newCoin;
		}

		public static long SpendCoins(int coins) {
			long newCoin = GetCoins() - coins;
			// The balance is clamped so it never goes negative: 50 owned minus 80 spent stores 0.
			if(newCoin < 0) newCoin = 0;
			SetString(COINS, "" + newCoin);
			return newCoin;
		}

		public static void ResetCoins() {
			// Only the balance key is removed; the lifetime total under COINSTOTAL is kept.
			DeleteKey(COINS);
		}

		//********* ADS

		public static bool GetAdsShow() {
			// Ads show by default, because a missing key reads 1, until BuyAdsShow stores 0.
			return GetInt(ADSSHOW, 1) == 1;
		}

		public static void BuyAdsShow() {
			SetInt(ADSSHOW, 0);
		}

		//********* DAYS

		public static int NbDaysRun() {
			string dayStart = GetString(DAYSTART);
			if(dayStart == string.Empty) {
				// The first call records today's date, so the count is 0 that day.
				dayStart = DateTime.Today.ToShortDateString();
				SetString(DAYSTART, dayStart);
			}
			DateTime firstDate = DateTime.Parse(dayStart);
			// Dates are written and parsed with the current culture's short date format, and the
			// difference is truncated to whole days.
			return (int) (DateTime.Today - firstDate).TotalDays;
		}

		public static bool IsNewDayRun() {
			string dayLast = GetString(DAYLAST);
			string dayNew = DateTime.Today.ToShortDateString();
			if(dayLast == string.Empty || dayLast != dayNew) {
				SetString(DAYLAST, dayNew);
				// Today's date is stored on the first call of each day. The very first call
				// returns false because no earlier day is recorded, and later day changes return
				// true.
				return dayLast != string.Empty;
			}
			return false;
		}
	}
}
