/*
 * A destructible block whose health comes from an upgrade value. Ball collisions deal the ball's
 * power, while red balls and rockets deal an overwhelming amount. Each hit adds the damage
 * actually absorbed to game.coins, flashes a touch sprite, and a tenth of a second later either
 * dies with a particle burst or restores its sprite with opacity scaled to remaining health.
 */
using UnityEngine;

namespace SytaVex {
	public class Block : Item {
		public	CircleCollider2D	circleCollider;
		static	GameObject		PARTICLE = null;
		static	Sprite			SPRITE = null;
		static	Sprite			SPRITE_TOUCH = null;
		int		_healthMax = 0;

		protected override void Start() {
			// The shared static assets are loaded only by the first block to start.
			if (PARTICLE == null) {
				PARTICLE = Resources.Load<GameObject>("Prefabs/ParticleBlock");
				SPRITE = Resources.Load<Sprite>("Sprites/block");
				SPRITE_TOUCH = Resources.Load<Sprite>("Sprites/block-touch");
			}
			base.Start();
			_healthMax = (int)DataManager.iBlocksHealth.GetValue();
			health = _healthMax;
			UpdateOpacity();
		}

		/*
		 * Die
		 */
		void Die() {
			GameObject part = GameObject.Instantiate(PARTICLE, game.transform);
			part.transform.SetParent(game.transform);
			part.transform.position = transform.position;

			GameObject.Destroy(gameObject);
		}

		public void Touch(float nb) {
			if (health > 0) {
				// Coins are capped at the remaining health: with health 3, a hit of 5 adds 3.
				if (nb < health) {
					game.coins += nb;
				}
				else {
					game.coins += health;
				}
				health -= nb;
				
				sRenderer.sprite = SPRITE_TOUCH;
				SetOpacity(1f);
				
				Invoke("DefaultSprite", .1f);
			}
		}

		void OnCollisionEnter2D(Collision2D collision) {
			if (collision.gameObject.tag == "Ball") {
				Ball b = collision.gameObject.GetComponent<Ball>();
				Touch(b.power);
			}
		}

		void OnTriggerEnter2D(Collider2D collision) {
			if (collision.gameObject.tag == "BallRed"
				|| collision.gameObject.tag == "Rocket") {
				// A value this large destroys any ordinary block in one hit, while the coin gain
				// stays capped at its health.
				Touch(100000f);
			}
		}

		void DefaultSprite() {
			if (health <= 0f) {
				Die();
			}
			else {
				sRenderer.sprite = SPRITE;
				UpdateOpacity();
			}
		}

		void UpdateOpacity() {
			// Opacity runs from 0.2 at zero health to 1 at full, e.g. 5 of 10 gives 0.6.
			float opa = 0.2f + (health / _healthMax * 0.8f);
			if (opa > 1f) {
				opa = 1f;
			}
			SetOpacity(opa);
		}
	}
}
