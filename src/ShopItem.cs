using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace SytaVex {
	public class ShopItem : MonoBehaviour {
		// Every stat that the shop sells.
		protected static List<ShopDB> SHOPS = new List<ShopDB>();
		public Image	image;
		public Text	textName;
		public Text	textValue;
		public Text	textCoins;
		public Button	button;
		protected ShopDB	_shop;

		void Start() {
			button.onClick.AddListener(OnClick);
			InvokeRepeating("UpdateIHM", 0f, .1f);
		}

		public void AddValues(ShopDB shop) {
			_shop = shop;
			if (!SHOPS.Contains(shop)) {
				SHOPS.Add(shop);
			}
			image.sprite = shop.sprite;
			textName.text = shop.name;
			UpdateIHM();
		}

		void UpdateIHM() {
			textValue.text = _shop.GetValueDisplay();
			textCoins.text = _shop.GetCoins().ToString("C0");
			button.interactable = DataManager.GetCoins() >= _shop.GetCoins() && _shop.GetLevel() < _shop.maxLevel;
		}

		protected virtual void OnClick() {
			// The price is read before the level goes up.
			int coins = _shop.GetCoins();
			if (_shop.InscreaseLevel()) {
				DataManager.SpendCoins(coins);
			}
			UpdateIHM();
		}
	}
}
