/*
 * Adds the diamond-value upgrade to the run's coins and destroys itself when hit during play by a
 * ball, red ball or rocket, or when a Finger touches it.
 */
using UnityEngine;

namespace SytaVex {
	public class Diamond : Item {
		protected override void Start () {
			base.Start();
		}

		public void Touch() {
			game.coins += DataManager.iDiamondDollar.GetValue();
			Destroy(gameObject);
		}

		void OnTriggerEnter2D(Collider2D collision) {
			if (game.status == Game.Status.Playing) {
				if (collision.tag == "Ball") {
					Touch();
				} else if (collision.gameObject.tag == "BallRed") {
					Touch();
				} else if (collision.gameObject.tag == "Rocket") {
					Touch();
				}
			}
		}

		void UpdateOpacity() {
		}
	}
}
