/*
 * Describes one upgrade. Its value per level is linear or geometric, its current level is saved
 * under the upper-cased field key, and its price grows with the square of that level. The
 * constructor derives maxLevel from the max value it is given.
 */
using UnityEngine;

namespace SytaVex {
	public class ShopDB {
		public enum Mode {
			Default,
			Exp
		}

		public enum Type {
			Number,
			Exp
		}

		string field = "";
		public string name = "";
		public int maxLevel = 1;
		public Sprite sprite;
		Mode mode;
		float start;
		float step = 1;
		public int coins = 100;
		public string displayValue;
		public string endSymbole;
		public int daysUnlock;
		public bool resetLevelArea;

		public ShopDB (string field, string name, int coins, float start, float step, float max, Mode mode, bool resetLevelArea = false, string endSymbole = "", string displayValue = "") {
			this.sprite = Resources.Load<Sprite>("Sprites/Shop/" + field);
			this.field = field.ToUpper();
			this.name = name;
			this.coins = coins;
			this.start = start;
			this.step = step;
			this.mode = mode;
			this.displayValue = displayValue;
			this.endSymbole = endSymbole;
			this.resetLevelArea = resetLevelArea;
			// A falling curve is detected by comparing levels 1 and 2. maxLevel then rises while
			// the next level's value stays within max, up to 1000. With start 1, step 1 and max
			// 500 this gives 500.
			if(GetValueByLevel(1) > GetValueByLevel(2)) {
				while(GetValueByLevel(maxLevel + 1) >= max && maxLevel < 1000) {
					maxLevel++;
				}
			} else {
				while(GetValueByLevel(maxLevel + 1) <= max && maxLevel < 1000) {
					maxLevel++;
				}
			}
		}

		public int GetLevel () {
			// An upgrade that has never been saved reads as level 1.
			return DataManager.GetInt(field, 1);
		}

		public bool InscreaseLevel () {
			int nextLevel = GetLevel() + 1;
			if(nextLevel <= maxLevel) {
				DataManager.SetInt(field, nextLevel);
				return true;
			} else {
				return false;
			}
		}

		/// <summary>
		/// Upgrades flagged resetLevelArea restart at the area upgrade's current level; the others
		/// drop their key and read back as level 1.
		/// </summary>
		public void Reset () {
			if(resetLevelArea)
				DataManager.SetInt(field, DataManager.irAreaSize.GetLevel());
			else
				DataManager.DeleteKey(field);
		}

		public float GetValueMin () {
			return GetValueByLevel(1);
		}

		public string GetValueMinDisplay () {
			return GetValueMin().ToString(displayValue) + endSymbole;
		}

		public float GetValueMax () {
			return GetValueByLevel(maxLevel);
		}

		public string GetValueMaxDisplay () {
			return GetValueMax().ToString(displayValue) + endSymbole;
		}

		public float GetValue() {
			return GetValueByLevel(GetLevel());
		}

		public string GetValueDisplay () {
			return GetValue().ToString(displayValue) + endSymbole;
		}

		public int GetCoins () {
			int lvl = GetLevel();
			// A base price of 10 at level 3 costs 90.
			return coins * lvl * lvl;
		}
		
		private float GetValueByLevel (int level) {
			level = level - 1;
			if(mode == Mode.Exp) {
				return start * Mathf.Pow(step, level);
			} else {
				return start + (step * level);
			}
		}
	}
}
