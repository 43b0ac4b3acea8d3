/*
 * A ball that, once the game is playing, waits a delay scaled by its num, launches in a random
 * direction, and is then pushed along its heading every second to hold its speed. When the game
 * turns to winning it halts and slides toward the origin.
 */
using UnityEngine;

namespace SytaVex {
	public class Ball : Item {
		public enum Status {
			Waiting = 0,
			Spawing = 1,
			Moving = 2,
			Stoping = 3,
		}

		public int		num		{ get; set; }
		//
		public Rigidbody2D	rb;
		public Collider2D	cCollider;
		public Status		status;
		//
		int			_areaSize = 0;

		protected override void Start() {
			base.Start();

			speed = DataManager.iBallsSpeed.GetValue();
			power = DataManager.iBallsPower.GetValue();
			InvokeRepeating("UpdateKeepForce", 1f, 1);
			// Used on win as the speed, in units per second, at which the ball is pulled to the
			// centre.
			_areaSize = (int)DataManager.irAreaSize.GetValue() + (int)game.level.radiusStart;
		}

		void Moving() {
			if (game.status == Game.Status.Playing) {
				status = Status.Moving;
				AddForceRandom();
			}
		}

		protected virtual void AddForceRandom() {
			AddForce(Random.Range(0, 360));
		}

		protected void AddForce(float degree) {
			// Velocity is cleared first so the force sets a fresh heading instead of adding to the
			// old one.
			rb.velocity = Vector2.zero;
			Vector2 v = new Vector2();
			// Sin for x and Cos for y make 0 degrees point up and 90 point right, e.g. 90 gives
			// (speed, 0).
			v.x = Mathf.Sin(Mathf.Deg2Rad * degree) * speed;
			v.y = Mathf.Cos(Mathf.Deg2Rad * degree) * speed;
			rb.AddForce(v);
		}

		protected virtual void Update() {
			base.Update();

			if (game.status == Game.Status.Playing) {
				if (status == Status.Waiting) {
					// Switching to Spawing first keeps this Invoke from being scheduled again next
					// frame; a ball with num 3 starts after three spawn intervals.
					status = Ball.Status.Spawing;
					Invoke("Moving", (DataManager.iBallsSpawn.GetValue() * num));
				}
				else if (status == Status.Moving) {
					game.cam.ShowBall(this);
				}
			}
			else if (game.status == Game.Status.Winning) {
				if (status != Status.Stoping) {
					status = Status.Stoping;
					rb.velocity = new Vector2();
				}
				else {
					transform.position = Vector3.MoveTowards(transform.position, Vector3.zero, Time.deltaTime * _areaSize);
				}
			}
		}

		void UpdateKeepForce() {
			if (status == Status.Moving) {
				Vector2 v = rb.velocity;

				if (v.x == 0 && v.y == 0) {
					return;
				}

				// Pushes the ball on along its heading, so that it keeps its speed.
				float degree = (Mathf.Atan2(v.x, v.y) * Mathf.Rad2Deg);
				AddForce(degree);
			}
		}
	}
}
