using UnityEngine;
using UnityEngine.Purchasing;

namespace SytaVex {
	public class Purchaser : MonoBehaviour, IStoreListener {
		public static string kProductIDAdsRemove = "ads-remove";
		public static string kProductIDCoins100000 = "coins-100000";
		public static string kProductIDCoins1000000 = "coins-1000000";
		public static string kProductIDCoins10000000 = "coins-10000000";
		public static string kProductIDCoins100000000 = "coins-100000000";
		IStoreController _storeController;

		void Start() {
			ConfigurationBuilder builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
			builder.AddProduct(kProductIDAdsRemove, ProductType.NonConsumable);
			builder.AddProduct(kProductIDCoins100000, ProductType.Consumable);
			builder.AddProduct(kProductIDCoins1000000, ProductType.Consumable);
			builder.AddProduct(kProductIDCoins10000000, ProductType.Consumable);
			builder.AddProduct(kProductIDCoins100000000, ProductType.Consumable);
			UnityPurchasing.Initialize(this, builder);
		}

		public void BuyProductID(string productId) {
			if (_storeController != null) {
				_storeController.InitiatePurchase(productId);
			}
		}

		public void OnInitialized(IStoreController controller) {
			_storeController = controller;
		}

		public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args) {
			string id = args.purchasedProduct.definition.id;
			if (id == kProductIDAdsRemove) {
				DataManager.BuyAdsShow();
			}
			else if (id == kProductIDCoins100000) {
				DataManager.AddCoins(100000);
			}
			else if (id == kProductIDCoins1000000) {
				DataManager.AddCoins(1000000);
			}
			else if (id == kProductIDCoins10000000) {
				DataManager.AddCoins(10000000);
			}
			else if (id == kProductIDCoins100000000) {
				DataManager.AddCoins(100000000);
			}
			return PurchaseProcessingResult.Complete;
		}

		// A failed purchase grants nothing.
		public void OnPurchaseFailed(Product product, PurchaseFailureReason reason) {
		}
	}
}
