/*
 * Plays whole games through a Scene by tapping, clicking and waiting simulated time, then checks
 * Game state, DataManager and the Canvas texts. NewScene, TapAt, Row and WinLevel are shared with
 * the other test classes. Parallel runs are turned off for the assembly because PlayerPrefs and
 * the found objects are shared by every test.
 */
using System;
using System.Linq;
using SytaVex.Example;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SytaVex.Tests {
	public class GameTests {
		// A start with no saved progress and one ring of blocks at radius 3, after its first frame.
		internal static Scene NewScene(float degreeStep = 5f) {
			PlayerPrefs.DeleteAll();
			PlayerPrefs.Save();
			Scene scene = new Scene();
			// One ring at this step gives 360 / 5 = 72 blocks, the nbBlocksStart checked below,
			// and 360 / 120 = 3 blocks in WinLevel.
			scene.game.level.radiusNb = 1;
			scene.game.level.degreeStep = degreeStep;
			// The first frame runs the scene's start-up before a test reads it.
			Player.Frame();
			return scene;
		}

		// Taps where the world point shows with the camera at its starting distance.
		internal static void TapAt(Scene scene, Vector2 point) {
			// 621 and 1104 are the screen centre the tests tap, and 124.2 pixels stand for one
			// world unit, so a block at (0, 3) is tapped at (621, 1476.6).
			scene.Tap(621f + point.x * 124.2f, 1104f + point.y * 124.2f);
		}

		internal static int Row(Scene scene, string text) {
			// This is the index in scene.Buttons() of the button whose game object also holds a
			// Text with this text, or -1 if there is none.
			return Array.FindIndex(scene.Buttons(), b => Object.FindObjectsOfType<Text>().Any(t => t.gameObject == b.gameObject && t.text == text));
		}

		// Three blocks, each broken by a tap.
		internal static void WinLevel(Scene scene) {
			// The step is set before the start tap so that the ring is built with 3 blocks.
			scene.game.level.degreeStep = 120f;
			scene.Tap(621f, 1104f);
			foreach (Block block in Object.FindObjectsOfType<Block>()) {
				TapAt(scene, block.transform.position);
			}
			// Half a second lets the last hits land and the win be handled.
			scene.Wait(.5f);
		}

		static Canvas Canvas() {
			return Object.FindObjectsOfType<Canvas>()[0];
		}

		[Fact]
		public void ATapStartsPlayAndBallsBreakBlocksForCoins() {
			Scene scene = NewScene();
			DataManager.iBallsNb.InscreaseLevel();
			// "C0" formats as currency with no decimals in the current culture.
			Assert.Equal(new[] { "1", "2", 0.ToString("C0") }, new[] { Canvas().textLevel.text, Canvas().textNextLevel.text, Canvas().textCoins.text });

			scene.Tap(621f, 1104f);
			Assert.Equal(Game.Status.Playing, scene.game.status);
			Assert.Equal(72, scene.game.nbBlocksStart);
			scene.Wait(2f);
			Assert.True(scene.game.GetNbBlockKilled() > 0);
			Assert.True(scene.game.coins >= scene.game.GetNbBlockKilled());
			Assert.NotEqual(0.ToString("C0"), Canvas().textCoins.text);
			// The progression bar shrinks below full width as blocks break.
			Assert.True(Canvas().imageProgression.transform.localScale.x < 1f);
		}

		[Fact]
		public void ATapHitsTheBlocksAndTheDiamondUnderTheFinger() {
			Scene scene = NewScene();
			DataManager.iDiamondNb.InscreaseLevel();
			scene.Tap(621f, 1104f);
			TapAt(scene, Object.FindObjectsOfType<Diamond>()[0].transform.position);
			scene.Wait(.5f);

			Assert.Empty(Object.FindObjectsOfType<Diamond>());
			int killed = scene.game.GetNbBlockKilled();
			// Only the few blocks near the tapped diamond break.
			Assert.InRange(killed, 1, 6);
			// The diamond's value is paid, plus one coin for each broken block.
			Assert.Equal(DataManager.iDiamondDollar.GetValue() + killed, scene.game.coins);
		}

		[Fact]
		public void ASwipeGivesTheMoveSinceTheLastFrameAndNoneWhenNoFingerMoves() {
			// Began gives no move, Moved gives the 30 pixels since the last position, and no touch
			// gives 0.
			Input.touches = new[] { new Touch { phase = TouchPhase.Began, position = new Vector2(100f, 0f) } };
			float began = EventsManager.GetSwipeDeltaX();
			Input.touches = new[] { new Touch { phase = TouchPhase.Moved, position = new Vector2(130f, 0f) } };
			float moved = EventsManager.GetSwipeDeltaX();
			Input.touches = new Touch[0];
			Assert.Equal(new[] { 0f, 30f, 0f }, new[] { began, moved, EventsManager.GetSwipeDeltaX() });
		}

		[Fact]
		public void BlocksTurnAroundTheCentre() {
			Scene scene = NewScene(120f);
			DataManager.iRotationSpeed.InscreaseLevel();
			scene.Tap(621f, 1104f);
			Transform block = Object.FindObjectsOfType<Block>()[0].transform;
			scene.Wait(2f);

			// 1.5 degrees a second, from the top of the ring.
			Assert.Equal(3f, ((Vector2)block.position).magnitude, 3);
			// Atan2 with x first measures the angle from the positive y axis toward positive x, so
			// two seconds give 3 degrees, while the distance stays at the ring radius 3.
			Assert.Equal(3f, Mathf.Atan2(block.position.x, block.position.y) * Mathf.Rad2Deg, 1);
		}

		[Fact]
		public void RedBallsAndRocketsBreakBlocksOutright() {
			foreach (ShopDB shop in new[] { DataManager.iBallsRedNb, DataManager.iRocketNb }) {
				Scene scene = NewScene();
				shop.InscreaseLevel();
				DataManager.iBlocksHealth.InscreaseLevel();
				scene.Tap(621f, 1104f);
				scene.Wait(2f);

				Assert.True(scene.game.GetNbBlockKilled() > 0);
				// After one health upgrade, untouched blocks keep health 2 and hit ones are at 0
				// or less, so no block is left partly damaged.
				Assert.All(Object.FindObjectsOfType<Block>(), b => Assert.True(b.health == 2f || b.health <= 0f));
				Assert.Equal(0f, scene.game.coins % 2f);
			}
		}

		[Fact]
		public void ClearingTheLastBlockWins() {
			Scene scene = NewScene();
			WinLevel(scene);

			Assert.Equal(Game.Status.Idle, scene.game.status);
			Assert.Equal(2, DataManager.GetLevel());
			Assert.Equal(3, DataManager.GetCoins());
			Assert.Equal(0f, scene.game.coins);
			Assert.Equal("2", Canvas().textLevel.text);
			Assert.Empty(Object.FindObjectsOfType<Block>());
		}

		[Fact]
		public void TheBonusPaysThroughTheRewardedVideo() {
			Scene scene = NewScene();
			// The first button is the bonus, closed until a level is won.
			Assert.False(scene.Buttons()[0].interactable);
			WinLevel(scene);

			// Three coins, times the multiplier 3.0.
			Assert.True(scene.Buttons()[0].interactable);
			Assert.Equal(9.ToString("C0"), scene.game.buttonBonus.textNb.text);
			Assert.Equal("BONUS 4X", scene.game.buttonBonus.textBonus.text);
			// The click pays the bonus and closes the button again.
			scene.Click(0);
			Assert.Equal(3 + 9, DataManager.GetCoins());
			Assert.False(scene.Buttons()[0].interactable);
		}

		[Fact]
		public void TheStoreSellsOnlyWhenItIsPaid() {
			Scene scene = NewScene();
			// The store answers unpaid by default, so neither product is granted.
			scene.Click(Row(scene, Purchaser.kProductIDCoins100000));
			scene.Click(Row(scene, Purchaser.kProductIDAdsRemove));
			Assert.Equal(0, DataManager.GetCoins());
			Assert.True(DataManager.GetAdsShow());

			UnityPurchasing.AnswerPaid(true);
			try {
				scene.Click(Row(scene, Purchaser.kProductIDCoins100000));
				scene.Click(Row(scene, Purchaser.kProductIDAdsRemove));
			}
			finally {
				// Setting the answer back keeps later tests unpaid even if a click throws.
				UnityPurchasing.AnswerPaid(false);
			}
			Assert.Equal(100000, DataManager.GetCoins());
			Assert.False(DataManager.GetAdsShow());
			// With ads removed, the bonus still pays its 9 coins.
			WinLevel(scene);
			scene.Click(0);
			Assert.Equal(100000 + 3 + 9, DataManager.GetCoins());
		}
	}
}
