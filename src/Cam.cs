/*
 * Pulls the camera back along z during play so that each ball reported through ShowBall stays in
 * view, and snaps it back to the starting depth while the game is idle.
 */
using UnityEngine;

namespace SytaVex {
	public class Cam : MonoBehaviour{
		public Game game;
		public Camera cam;

		private static float BEGIN_Z = -5f;
		private static float MARGE_DISTANCE = 0.5f;
		private float _nextZ;
		private Vector3 _zero = new Vector3();

		void Start() {
		}

		private void UpdateZ(float z) {
			Vector3 pos = transform.position;
			pos.z = z;
			transform.position = pos;
		}

		void Update() {
			if (game.status == Game.Status.Idle) {
				UpdateZ(BEGIN_Z);
				_nextZ = BEGIN_Z;
			} else if (game.status == Game.Status.Playing) {
				float z = transform.position.z;
				if (z > _nextZ) {
					UpdateZ(z - Time.deltaTime * 5f);
				}
			}
		}

		public void ShowBall(Ball ball) {
			// The target depth is the ball's distance from the origin plus the margin, negated, so
			// a ball 3 units away gives -3.5. Only a farther ball lowers _nextZ, so the camera
			// never moves closer during play.
			float nextZ = -(Vector3.Distance(_zero, ball.transform.position) + MARGE_DISTANCE);
			if (nextZ < _nextZ) {
				_nextZ = nextZ;
			}
		}
	}
}
