using UnityEngine;

namespace SytaVex {
	public class Item : MonoBehaviour {
		public Game		game;
		public SpriteRenderer	sRenderer;
		public float		speed;
		public float		power;
		public float		health;

		protected virtual void Start() {
		}

		protected void Update() {
		}

		public void SetOpacity(float opacity) {
			Color color = sRenderer.color;
			color.a = opacity;
			sRenderer.color = color;
		}
	}
}
