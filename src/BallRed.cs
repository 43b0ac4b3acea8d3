/*
 * A ball that also picks a new random direction each second while moving.
 */
using UnityEngine;

namespace SytaVex {
	public class BallRed : Ball {
		public BallRed() {
		}

		protected override void Start() {
			base.Start();

			InvokeRepeating("UpdateChangeDirection", 1f, 1);
		}

		void UpdateChangeDirection() {
			if (game.status == Game.Status.Playing
				&& status == Status.Moving) {
				AddForceRandom();
			}
		}
	}
}
