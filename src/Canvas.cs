/*
 * Refreshes the HUD ten times a second. It shows level labels while idle, the share of blocks
 * destroyed while playing, and coin counts that add this run's coins to the saved balance and
 * total.
 */
using UnityEngine;
using UnityEngine.UI;

namespace SytaVex {
	public class Canvas : MonoBehaviour{
		public Game game;
		public Text textLevel;
		public Text textNextLevel;
		public Text textCoins;
		public Text textCoinsTotal;
		public Image imageProgression;

		// Use this for initialization
		void Start() {
			InvokeRepeating("UpdateIHM", 0f, .1f);
		}

		private void ScaleProgession (float scale) {
			// A scale that is zero or below falls back to full width, so idle and other states
			// draw the bar full rather than empty.
			if(scale > 0f) {
				imageProgression.transform.localScale = new Vector3(scale, 1f, 1f);
			} else {
				imageProgression.transform.localScale = new Vector3(1f, 1f, 1f);
			}
		}

		void UpdateIHM() {
			if (game.status == Game.Status.Idle) {
				int level = DataManager.GetLevel();
				textLevel.text = "" + level;
				textNextLevel.text = "" + (level + 1);
				ScaleProgession(0f);
			} else if (game.status == Game.Status.Playing) {
				// This is the fraction of starting blocks destroyed, so 30 killed of 120 gives a
				// bar at 0.25.
				ScaleProgession((float)game.GetNbBlockKilled() / game.nbBlocksStart);
			} else {
				ScaleProgession(0f);
			}
			textCoins.text = (DataManager.GetCoins() + (long)game.coins).ToString("C0");
			textCoinsTotal.text = (DataManager.GetCoinsTotal() + (long)game.coins).ToString("C0");
		}
	}
}
