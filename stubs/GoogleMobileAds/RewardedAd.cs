// Stands in for the Google Mobile Ads SDK's rewarded ad: it loads at once and, when shown, rewards the player.
using System;

namespace GoogleMobileAds.Api {
	public class AdRequest {
		public class Builder {
			public AdRequest Build() {
				return new AdRequest();
			}
		}
	}

	public class Reward {
	}

	public class RewardedAd {
		bool _loaded;
		public event EventHandler<Reward> OnUserEarnedReward;

		public RewardedAd(string adUnitId) {
		}

		public void LoadAd(AdRequest request) {
			_loaded = true;
		}

		public bool IsLoaded() {
			return _loaded;
		}

		public void Show() {
			if (_loaded) {
				_loaded = false;
				OnUserEarnedReward?.Invoke(this, new Reward());
			}
		}
	}
}
