using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace SytaVex {
	public class Game : MonoBehaviour {
		public enum Status {
			Idle,
			Playing,
			Winning,
		}

		public Status		status = Status.Idle;
		public Level		level = new Level();
		public Cam		cam;
		public AreaLimit	areaLimit;
		public ButtonBonus	buttonBonus;
		public GmaManager	gmaManager;
		public Purchaser	purchaser;
		// The coins of the current run, saved on a win.
		public float		coins;
		public int		nbBlocksStart;
		List<Block>		_blocks = new List<Block>();
		List<Item>		_items = new List<Item>();

		void Update() {
			if (status == Status.Idle) {
				if (EventsManager.IsTouchBegan()) {
					StartLevel();
				}
			}
			else if (status == Status.Playing) {
				if (EventsManager.IsTouchBegan()) {
					AddItem<Finger>("Prefabs/Finger", Vector2.zero);
				}
				Rotate(DataManager.iRotationSpeed.GetValue() * Time.deltaTime);
				if (GetNbBlockKilled() == nbBlocksStart) {
					Win();
				}
			}
			else if (_items.All(i => !(i is Ball) || Vector3.Distance(i.transform.position, Vector3.zero) == 0f)) {
				// Winning ends once the balls have gathered at the centre.
				Clear();
			}
		}

		void StartLevel() {
			float radius = level.radiusStart;
			for (int r = 0; r < level.radiusNb; r++) {
				for (float degree = 0f; degree < 360f; degree += level.degreeStep) {
					_blocks.Add(AddItem<Block>("Prefabs/Block", Polar(radius, degree)));
				}
				radius += level.radiusStep;
			}
			nbBlocksStart = _blocks.Count;
			areaLimit.RenderCircle(radius);
			for (int i = 0; i < DataManager.iBallsNb.GetValue(); i++) {
				AddItem<Ball>("Prefabs/Ball", Vector2.zero).num = i;
			}
			for (int i = 0; i < DataManager.iBallsRedNb.GetValue(); i++) {
				AddItem<Ball>("Prefabs/BallRed", Vector2.zero);
			}
			for (int i = 0; i < DataManager.iRocketNb.GetValue(); i++) {
				AddItem<Ball>("Prefabs/Rocket", Vector2.zero);
			}
			for (int i = 0; i < DataManager.iDiamondNb.GetValue(); i++) {
				AddItem<Diamond>("Prefabs/Diamond", Polar(Random.Range(level.radiusStart, radius - level.radiusStep), Random.Range(0f, 360f)));
			}
			status = Status.Playing;
		}

		T AddItem<T>(string prefab, Vector2 position) where T : Item {
			GameObject obj = GameObject.Instantiate(Resources.Load<GameObject>(prefab), transform);
			obj.transform.position = position;
			T item = obj.GetComponent<T>();
			item.game = this;
			_items.Add(item);
			return item;
		}

		static Vector2 Polar(float radius, float degree) {
			return new Vector2(Mathf.Sin(Mathf.Deg2Rad * degree) * radius, Mathf.Cos(Mathf.Deg2Rad * degree) * radius);
		}

		// Blocks and diamonds turn around the centre.
		void Rotate(float degree) {
			foreach (Item item in _items.Where(i => i != null && (i is Block || i is Diamond))) {
				Vector2 pos = item.transform.position;
				item.transform.position = Polar(pos.magnitude, Mathf.Atan2(pos.x, pos.y) * Mathf.Rad2Deg + degree);
			}
		}

		public int GetNbBlockKilled() {
			return nbBlocksStart - _blocks.Count(b => b != null);
		}

		void Win() {
			status = Status.Winning;
			DataManager.AddCoins((long)coins);
			buttonBonus.SetCoins((int)coins);
			coins = 0f;
			DataManager.NextLevel();
			DataManager.ForceSave();
		}

		// Clears the level's items and returns to Idle.
		public void Clear() {
			foreach (Item item in _items.Where(i => i != null)) {
				Destroy(item.gameObject);
			}
			_items.Clear();
			_blocks.Clear();
			coins = 0f;
			status = Status.Idle;
		}
	}
}
