/*
 * Checks DataManager's saved progress: a coin balance that goes past the int range, a level
 * counter, day counting from the first run, and progress that a new Scene reads back. Each test
 * begins from empty PlayerPrefs, directly or through GameTests.NewScene.
 */
using System;
using SytaVex.Example;
using UnityEngine;
using Xunit;

namespace SytaVex.Tests {
	public class DataManagerTests {
		[Fact]
		public void CoinsGoPastIntRangeAndSpendingClampsAtZero() {
			PlayerPrefs.DeleteAll();
			DataManager.AddCoins(3000000000L);
			Assert.Equal(3000000000L, DataManager.GetCoins());
			// 3000000000 minus 2147483647 leaves 852516353.
			Assert.Equal(3000000000L - int.MaxValue, DataManager.SpendCoins(int.MaxValue));
			// This spend is more than the balance, so the balance stops at 0 instead of going
			// negative.
			Assert.Equal(0, DataManager.SpendCoins(int.MaxValue));
			// The lifetime total only rises.
			Assert.Equal(3000000000L, DataManager.GetCoinsTotal());
			DataManager.AddCoins(5);
			Assert.Equal(3000000005L, DataManager.GetCoinsTotal());
		}

		[Fact]
		public void TheLevelStartsAtOneAndGoesUp() {
			PlayerPrefs.DeleteAll();
			Assert.Equal(1, DataManager.GetLevel());
			Assert.Equal(2, DataManager.NextLevel());
			Assert.Equal(2, DataManager.GetLevel());
		}

		[Fact]
		public void DaysCountFromTheFirstRun() {
			PlayerPrefs.DeleteAll();
			Assert.False(DataManager.IsNewDayRun());
			Assert.False(DataManager.IsNewDayRun());
			Assert.Equal(0, DataManager.NbDaysRun());

			// The start is backdated three days and the last run to yesterday, so the count is 3
			// and only the first check after the change reports a new day.
			DataManager.SetString("DAYSTART", DateTime.Today.AddDays(-3).ToShortDateString());
			DataManager.SetString("DAYLAST", DateTime.Today.AddDays(-1).ToShortDateString());
			Assert.Equal(3, DataManager.NbDaysRun());
			Assert.True(DataManager.IsNewDayRun());
			Assert.False(DataManager.IsNewDayRun());
		}

		[Fact]
		public void ProgressSavedByOneStartIsReadByTheNext() {
			GameTests.WinLevel(GameTests.NewScene());
			DataManager.AddCoins(5);
			// A new Scene and its first frame act as a fresh start that reads only what was saved.
			new Scene();
			Player.Frame();

			// The win saved its coins and level; the coins added after it were not saved.
			Assert.Equal(3, DataManager.GetCoins());
			Assert.Equal("2", UnityEngine.Object.FindObjectsOfType<Canvas>()[0].textLevel.text);
		}
	}
}
