using GoogleMobileAds.Api;
using UnityEngine;

namespace SytaVex {
	public class GmaManager : MonoBehaviour {
		static string AD_UNIT_ID = "rewarded-video";
		public Game game;
		RewardedAd _rewardedAd;

		void Start() {
			RequestRewardBasedVideo();
		}

		void RequestRewardBasedVideo() {
			_rewardedAd = new RewardedAd(AD_UNIT_ID);
			_rewardedAd.OnUserEarnedReward += HandleUserEarnedReward;
			_rewardedAd.LoadAd(new AdRequest.Builder().Build());
		}

		public void ShowRewardBasedVideo() {
			if (_rewardedAd.IsLoaded()) {
				_rewardedAd.Show();
			}
		}

		// The reward pays the bonus, and the next video is loaded.
		void HandleUserEarnedReward(object sender, Reward reward) {
			game.buttonBonus.WinCoins();
			RequestRewardBasedVideo();
		}
	}
}
