namespace SytaVex {
	public class ShopItemReset : ShopItem {
		public Game game;

		// A bigger area starts over: the other stats are reset, the coins too, and the level is cleared.
		protected override void OnClick() {
			int level = _shop.GetLevel();
			base.OnClick();
			if (_shop.GetLevel() > level) {
				foreach (ShopDB shop in SHOPS) {
					if (shop != _shop) {
						shop.Reset();
					}
				}
				DataManager.ResetCoins();
				game.Clear();
			}
		}
	}
}
