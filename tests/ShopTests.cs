/*
 * Buys shop upgrades through the rows the scene shows, checks that the area reset starts the game
 * over, and checks how ShopDB derives its highest level, value and price from its stats.
 */
using SytaVex.Example;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

namespace SytaVex.Tests {
	public class ShopTests {
		[Fact]
		public void AnUpgradeIsBoughtOnlyWithEnoughCoins() {
			Scene scene = GameTests.NewScene();
			DataManager.AddCoins(60);
			// The wait lets the scene update each row's interactable flag before it is read.
			scene.Wait(.2f);
			int row = GameTests.Row(scene, "Balls' number");
			Assert.True(scene.Buttons()[row].interactable);
			scene.Click(row);
			Assert.Equal(2, DataManager.iBallsNb.GetLevel());
			// The first level costs 50, so 60 coins leave 10.
			Assert.Equal(10, DataManager.GetCoins());

			// The next level costs 50 x 2 x 2.
			scene.Wait(.2f);
			// 200 coins are needed but 10 remain, so the row is closed and the click below changes
			// nothing.
			Assert.False(scene.Buttons()[row].interactable);
			scene.Click(row);
			Assert.Equal(2, DataManager.iBallsNb.GetLevel());
			Assert.Equal(10, DataManager.GetCoins());
		}

		[Fact]
		public void TheAreaResetStartsOver() {
			Scene scene = GameTests.NewScene();
			DataManager.iBallsNb.InscreaseLevel();
			DataManager.iBallsNb.InscreaseLevel();
			DataManager.iDiamondNb.InscreaseLevel();
			DataManager.AddCoins(500);
			scene.Tap(621f, 1104f);
			// Bought during play, the area upgrade spends all the coins, sets the diamond level
			// back to 1 and the balls to 2, stops play and clears the blocks.
			scene.Click(GameTests.Row(scene, "Area' size"));
			scene.Wait(.1f);

			Assert.Equal(2, DataManager.irAreaSize.GetLevel());
			Assert.Equal(2, DataManager.iBallsNb.GetLevel());
			Assert.Equal(1, DataManager.iDiamondNb.GetLevel());
			Assert.Equal(0, DataManager.GetCoins());
			Assert.Equal(Game.Status.Idle, scene.game.status);
			Assert.Empty(Object.FindObjectsOfType<Block>());
		}

		[Fact]
		public void MaxLevelAndPriceFollowTheStatsValues() {
			PlayerPrefs.DeleteAll();
			// Rising from 0 by 1 up to 50; falling from 3 by 0.95 a level down to 0.05.
			Assert.Equal(51, DataManager.iBallsNb.maxLevel);
			Assert.Equal(80, DataManager.iBallsSpawn.maxLevel);
			DataManager.SetInt("BALLS-SPAWN", 3);
			// At level 3 the value is 3 x 0.95 x 0.95 = 2.7075.
			Assert.Equal(2.7075f, DataManager.iBallsSpawn.GetValue(), 4);

			DataManager.iBallsNb.InscreaseLevel();
			DataManager.iBallsNb.InscreaseLevel();
			// Two increases make level 3, so the price is 50 x 3 x 3 = 450.
			Assert.Equal(50 * 3 * 3, DataManager.iBallsNb.GetCoins());
			DataManager.SetInt("BALLS-NB", 51);
			// At the highest level, 51, the increase is refused and returns false.
			Assert.False(DataManager.iBallsNb.InscreaseLevel());
		}
	}
}
