/*
 * Builds the shop list at startup from prefabs under the content container: one area-reset row,
 * one row per upgrade stat, then the in-app purchase rows. Each row is shifted down by GetPosY,
 * which reads counters that are only incremented after the row is placed. The calls must therefore
 * run in this order for the rows to stack.
 */
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Purchasing;

namespace SytaVex {
public class CanvasMenu : MonoBehaviour{
		public Game game;
		private GameObject _shopItem;
		private GameObject _shopItemReset;
		private GameObject _shopItemBuyCoins;
		public GameObject content;
		private int _num;
		private int _numBuyCoins;
		private int _marge;

		void Start() {
			_shopItem = Resources.Load<GameObject>("Prefabs/ShopItem");
			_shopItemReset = Resources.Load<GameObject>("Prefabs/ShopItemReset");
			_shopItemBuyCoins = Resources.Load<GameObject>("Prefabs/ShopItemBuyCoins");

			AddShopResetDb(DataManager.irAreaSize);

			// This gap separates the reset row from the upgrade rows. Because GetPosY reads
			// _marge, every later row shifts down as well.
			_marge += 50;

			AddShopDb(DataManager.iBallsNb);
			AddShopDb(DataManager.iBlocksHealth);
			AddShopDb(DataManager.iBallsSpeed);
			AddShopDb(DataManager.iBallsSpawn);
			AddShopDb(DataManager.iBallsPower);
			AddShopDb(DataManager.iRotationSpeed);
			AddShopDb(DataManager.iFingerSize);
			AddShopDb(DataManager.iFingerPower);
			AddShopDb(DataManager.iDiamondNb);
			AddShopDb(DataManager.iDiamondDollar);
			AddShopDb(DataManager.iBallsRedNb);
			AddShopDb(DataManager.iRocketNb);

			_marge += 50;

			AddShopBuyCoins("ads-remove", Purchaser.kProductIDAdsRemove);
			AddShopBuyCoins("dollar-buy", Purchaser.kProductIDCoins100000);
			AddShopBuyCoins("dollar-buy", Purchaser.kProductIDCoins1000000);
			AddShopBuyCoins("dollar-buy", Purchaser.kProductIDCoins10000000);
			AddShopBuyCoins("dollar-buy", Purchaser.kProductIDCoins100000000);
		}

		float GetPosY() {
			// The offset scales with screen width against a 1242-wide reference. At 1242 px the
			// second upgrade row (_num 2, _marge 50) sits 650 down, and at 621 px it sits half
			// that.
			return -((_num + _numBuyCoins) * 300f + _marge) * Screen.width / 1242f;
		}

		void AddShopDb (ShopDB shop) {
			GameObject obj = GameObject.Instantiate(_shopItem, content.transform);
			ShopItem item = obj.GetComponent<ShopItem>();
			item.AddValues(shop);
			Vector3 pos = obj.transform.position;
			pos.y += GetPosY();
			obj.transform.position = pos;
			// Reset and upgrade rows share _num, while purchase rows count in _numBuyCoins.
			// GetPosY sums both, so all three groups stack in one continuous column.
			_num++;
		}

		void AddShopResetDb(ShopDB shop) {
			GameObject obj = GameObject.Instantiate(_shopItemReset, content.transform);
			ShopItemReset item = obj.GetComponent<ShopItemReset>();
			// Reset and purchase rows receive the game reference before their values are set.
			item.game = game;
			item.AddValues(shop);
			Vector3 pos = obj.transform.position;
			pos.y += GetPosY();
			obj.transform.position = pos;
			_num++;
		}

		void AddShopBuyCoins(string image, string key) {
			GameObject obj = GameObject.Instantiate(_shopItemBuyCoins, content.transform);
			ShopItemBuyCoins item = obj.GetComponent<ShopItemBuyCoins>();
			item.game = game;
			item.Init(image, key);
			Vector3 pos = obj.transform.position;
			pos.y += GetPosY();
			obj.transform.position = pos;
			_numBuyCoins++;
		}
	}
}
