using UnityEngine;
using UnityEngine.UI;

namespace SytaVex {
	public class ShopItemBuyCoins : MonoBehaviour {
		public Game	game;
		public Image	image;
		public Text	textName;
		public Button	button;

		public void Init(string image, string key) {
			this.image.sprite = Resources.Load<Sprite>("Sprites/Shop/" + image);
			textName.text = key;
			button.onClick.AddListener(() => game.purchaser.BuyProductID(key));
		}
	}
}
