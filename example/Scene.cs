// The start: builds in code what the Unity scene would hold, registers the prefabs that the scripts load and
// plays the Unity player's part, with the player's taps and clicks read from standard input.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace SytaVex.Example {
	public class Scene {
		public Game game;

		public Scene() {
			Player.Reset();
			Screen.width = 1242;
			Screen.height = 2208;
			game = Build("Game", typeof(Game)).GetComponent<Game>();
			Prefab("Ball", "Ball", .1f, false, typeof(Ball), typeof(Rigidbody2D));
			Prefab("BallRed", "BallRed", .1f, true, typeof(BallRed), typeof(Rigidbody2D));
			Prefab("Rocket", "Rocket", .1f, true, typeof(Ball), typeof(Rigidbody2D));
			Prefab("Block", "Block", .04f, false, typeof(Block), typeof(SpriteRenderer));
			Prefab("Diamond", "Diamond", .15f, true, typeof(Diamond), typeof(SpriteRenderer));
			Prefab("Finger", "Untagged", 0f, false, typeof(Finger));
			Prefab("ParticleBlock", "Untagged", 0f, false);
			Type[] row = { typeof(Image), typeof(Text), typeof(Text), typeof(Text), typeof(Button) };
			Prefab("ShopItem", "Untagged", 0f, false, row.Prepend(typeof(ShopItem)).ToArray());
			Prefab("ShopItemReset", "Untagged", 0f, false, row.Prepend(typeof(ShopItemReset)).ToArray());
			Prefab("ShopItemBuyCoins", "Untagged", 0f, false, typeof(ShopItemBuyCoins), typeof(Image), typeof(Text), typeof(Button));

			game.cam = Build("Cam", typeof(Cam), typeof(Camera)).GetComponent<Cam>();
			game.areaLimit = Build("AreaLimit", typeof(AreaLimit), typeof(LineRenderer), typeof(EdgeCollider2D)).GetComponent<AreaLimit>();
			Canvas canvas = Build("Canvas", typeof(Canvas), typeof(Image)).GetComponent<Canvas>();
			canvas.textLevel = Build("Level", typeof(Text)).GetComponent<Text>();
			canvas.textNextLevel = Build("NextLevel", typeof(Text)).GetComponent<Text>();
			canvas.textCoins = Build("Coins", typeof(Text)).GetComponent<Text>();
			canvas.textCoinsTotal = Build("CoinsTotal", typeof(Text)).GetComponent<Text>();
			game.buttonBonus = Build("ButtonBonus", typeof(ButtonBonus), typeof(Button), typeof(Text), typeof(Text)).GetComponent<ButtonBonus>();
			game.gmaManager = Build("GmaManager", typeof(GmaManager)).GetComponent<GmaManager>();
			game.purchaser = Build("Purchaser", typeof(Purchaser)).GetComponent<Purchaser>();
			Build("CanvasMenu", typeof(CanvasMenu));
		}

		// Wires the public fields as the editor would: the game, the object itself, and its own components in order.
		GameObject Build(string name, params Type[] types) {
			GameObject obj = new GameObject(name);
			List<Component> parts = types.Select(obj.AddComponent).ToList();
			List<object> free = parts.Concat(new object[] { game, obj }).ToList();
			foreach (Component part in parts) {
				foreach (FieldInfo field in part.GetType().GetFields().Where(f => f.GetValue(part) == null)) {
					object match = free.FirstOrDefault(f => f != (object)part && field.FieldType.IsInstanceOfType(f));
					field.SetValue(part, match);
					free.Remove(match);
				}
			}
			return obj;
		}

		void Prefab(string name, string tag, float radius, bool trigger, params Type[] types) {
			GameObject prefab = Build(name, radius > 0f ? types.Append(typeof(CircleCollider2D)).ToArray() : types);
			prefab.tag = tag;
			CircleCollider2D collider = prefab.GetComponent<CircleCollider2D>();
			if (collider != null) {
				collider.radius = radius;
				collider.isTrigger = trigger;
			}
			Resources.Register("Prefabs/" + name, prefab);
		}

		// A touch begins at the screen point in the next frame; on a phone the mouse position follows it. One more
		// frame starts what the touch made, before another tap moves the mouse.
		public void Tap(float x, float y) {
			Input.touches = new[] { new Touch { phase = TouchPhase.Began, position = new Vector2(x, y) } };
			Input.mousePosition = new Vector2(x, y);
			Player.Frame();
			Player.Frame();
		}

		public void Wait(float seconds) {
			for (int i = 0; i < Math.Round(seconds * 60); i++) {
				Player.Frame();
			}
		}

		public Button[] Buttons() {
			return Object.FindObjectsOfType<Button>();
		}

		public void Click(int number) {
			Button button = Buttons()[number];
			if (button.interactable) {
				button.onClick.Invoke();
			}
		}

		// The game's status, the blocks broken of the blocks laid, and every Text on screen, each button numbered.
		public string Show() {
			List<string> lines = new List<string> { game.status + ", blocks " + game.GetNbBlockKilled() + "/" + game.nbBlocksStart };
			Button[] buttons = Buttons();
			foreach (IGrouping<GameObject, Text> texts in Object.FindObjectsOfType<Text>().GroupBy(t => t.gameObject)) {
				Button button = texts.Key.GetComponent<Button>();
				string number = button == null ? "" : "[" + Array.IndexOf(buttons, button) + (button.interactable ? "] " : "] (off) ");
				lines.Add(number + texts.Key.name + ": " + string.Join(" | ", texts.Select(t => t.text)));
			}
			return string.Join("\n", lines);
		}

		public void Command(string line) {
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			switch (words.FirstOrDefault()) {
				case "tap":
					Tap(float.Parse(words[1], CultureInfo.InvariantCulture), float.Parse(words[2], CultureInfo.InvariantCulture));
					break;
				case "wait":
					Wait(float.Parse(words[1], CultureInfo.InvariantCulture));
					break;
				case "click":
					Click(int.Parse(words[1]));
					break;
				case "show":
					Console.WriteLine(Show());
					break;
			}
		}

		// At the end of its input it saves PlayerPrefs, as Unity does on quit.
		static void Main() {
			CultureInfo.CurrentCulture = new CultureInfo("en-US");
			Scene scene = new Scene();
			Player.Frame();
			for (string line; (line = Console.ReadLine()) != null;) {
				scene.Command(line);
			}
			PlayerPrefs.Save();
		}
	}
}
