// Stands in for Unity IAP, the store: it answers unpaid, so every purchase fails and nothing is granted.
// Only a test's own call to AnswerPaid(true) makes it pay.
using System.Collections.Generic;

namespace UnityEngine.Purchasing {
	public enum ProductType {
		Consumable,
		NonConsumable
	}

	public enum PurchaseProcessingResult {
		Complete,
		Pending
	}

	public enum PurchaseFailureReason {
		PaymentDeclined
	}

	public class ProductDefinition {
		public string id;
		public ProductType type;
	}

	public class Product {
		public ProductDefinition definition;
	}

	public class PurchaseEventArgs {
		public Product purchasedProduct;
	}

	public interface IStoreListener {
		void OnInitialized(IStoreController controller);
		PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
		void OnPurchaseFailed(Product product, PurchaseFailureReason reason);
	}

	public interface IStoreController {
		void InitiatePurchase(string productId);
	}

	public class StandardPurchasingModule {
		public static StandardPurchasingModule Instance() {
			return new StandardPurchasingModule();
		}
	}

	public class ConfigurationBuilder {
		internal List<ProductDefinition> products = new List<ProductDefinition>();

		public static ConfigurationBuilder Instance(StandardPurchasingModule module) {
			return new ConfigurationBuilder();
		}

		public ConfigurationBuilder AddProduct(string id, ProductType type) {
			products.Add(new ProductDefinition { id = id, type = type });
			return this;
		}
	}

	public static class UnityPurchasing {
		static bool PAID = false;

		public static void AnswerPaid(bool paid) {
			PAID = paid;
		}

		public static void Initialize(IStoreListener listener, ConfigurationBuilder builder) {
			listener.OnInitialized(new Store { listener = listener, products = builder.products });
		}

		class Store : IStoreController {
			public IStoreListener listener;
			public List<ProductDefinition> products;

			public void InitiatePurchase(string productId) {
				Product product = new Product { definition = products.Find(p => p.id == productId) };
				if (PAID) {
					listener.ProcessPurchase(new PurchaseEventArgs { purchasedProduct = product });
				}
				else {
					listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
				}
			}
		}
	}
}
