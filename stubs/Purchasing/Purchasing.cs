// Stand-in for Unity IAP (UnityEngine.Purchasing, UnityEngine.Purchasing.Security), the store's
// billing: products get their prices from store-prices.txt beside the program; a purchase answers
// unpaid (OnPurchaseFailed) unless a test's own call sets Store.Pays; the generated store-key classes
// hold no key.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine.Purchasing
{
	public enum ProductType { Consumable, NonConsumable, Subscription }
	public enum PurchaseProcessingResult { Complete, Pending }
	public enum PurchaseFailureReason { PurchasingUnavailable, ExistingPurchasePending, ProductUnavailable, SignatureInvalid, UserCancelled, PaymentDeclined, DuplicateTransaction, Unknown }
	public enum InitializationFailureReason { PurchasingUnavailable, NoProductsAvailable, AppNotKnown }

	public interface IStoreListener
	{
		void OnInitialized(IStoreController controller, IExtensionProvider extensions);
		void OnInitializeFailed(InitializationFailureReason error);
		PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
		void OnPurchaseFailed(Product i, PurchaseFailureReason p);
	}

	public interface IStoreController
	{
		ProductCollection products { get; }
		void InitiatePurchase(Product product);
	}

	public interface IStoreExtension { }
	public interface IAppleExtensions : IStoreExtension { void RestoreTransactions(Action<bool> callback); }
	public interface IExtensionProvider { T GetExtension<T>() where T : IStoreExtension; }
	public interface IPurchasingModule { }

	public class ProductDefinition
	{
		public ProductDefinition(string id) { this.id = id; this.storeSpecificId = id; }
		public string id { get; }
		public string storeSpecificId { get; }
	}

	public class ProductMetadata
	{
		public string localizedPriceString { get; internal set; }
		public decimal localizedPrice { get; internal set; }
		public string isoCurrencyCode { get; internal set; }
	}

	public class Product
	{
		internal Product(ProductDefinition definition, ProductMetadata metadata) { this.definition = definition; this.metadata = metadata; }
		public ProductDefinition definition { get; }
		public ProductMetadata metadata { get; }
		public bool availableToPurchase { get { return this.metadata != null; } }
	}

	public class ProductCollection
	{
		internal readonly List<Product> list = new List<Product>();
		public Product WithID(string id) { return this.list.FirstOrDefault(p => p.definition.id == id); }
	}

	public class PurchaseEventArgs
	{
		internal PurchaseEventArgs(Product product) { this.purchasedProduct = product; }
		public Product purchasedProduct { get; }
	}

	public class StandardPurchasingModule : IPurchasingModule
	{
		public static StandardPurchasingModule Instance() { return new StandardPurchasingModule(); }
	}

	public class ConfigurationBuilder
	{
		internal readonly List<ProductDefinition> products = new List<ProductDefinition>();
		/// <summary>
		/// Unity IAP builds its store from the modules given here; this stub ignores them and reads
		/// prices from Store.PricesFile instead.
		/// </summary>
		public static ConfigurationBuilder Instance(IPurchasingModule first, params IPurchasingModule[] rest) { return new ConfigurationBuilder(); }
		/// <summary>
		/// Unity IAP keeps the product type; this stub drops it.
		/// </summary>
		public ConfigurationBuilder AddProduct(string id, ProductType type)
		{
			this.products.RemoveAll(p => p.id == id);
			this.products.Add(new ProductDefinition(id));
			return this;
		}
	}

	/// <summary>The stand-in store's own switch: whether a purchase is paid. Only a test sets it.</summary>
	public static class Store
	{
		public static bool Pays;
		public static string PricesFile = Path.Combine(AppContext.BaseDirectory, "store-prices.txt");

		/// <summary>id → (price, currency), from lines "id price currency".</summary>
		internal static Dictionary<string, (decimal, string)> Prices()
		{
			Dictionary<string, (decimal, string)> prices = new Dictionary<string, (decimal, string)>();
			if (!File.Exists(PricesFile)) return prices;
			foreach (string line in File.ReadAllLines(PricesFile))
			{
				string[] t = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
				if (t.Length == 3 && !line.StartsWith("#")) prices[t[0]] = (decimal.Parse(t[1], CultureInfo.InvariantCulture), t[2]);
			}
			return prices;
		}
	}

	internal sealed class Controller : IStoreController, IExtensionProvider, IAppleExtensions
	{
		private readonly IStoreListener listener;
		public ProductCollection products { get; } = new ProductCollection();
		internal Controller(IStoreListener listener) { this.listener = listener; }

		public void InitiatePurchase(Product product)
		{
			Engine.Later(() =>
			{
				if (product == null || !product.availableToPurchase) { this.listener.OnPurchaseFailed(product, PurchaseFailureReason.ProductUnavailable); return; }
				if (!Store.Pays) { this.listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined); return; }
				// Unity IAP holds a purchase answered Pending until it is confirmed; this stub
				// ignores what ProcessPurchase returns.
				this.listener.ProcessPurchase(new PurchaseEventArgs(product));
			});
		}
		public T GetExtension<T>() where T : IStoreExtension { return (T)(object)this; }
		/// <summary>
		/// Unity IAP replays restored purchases through ProcessPurchase before this callback; this
		/// stub restores nothing and always reports success.
		/// </summary>
		public void RestoreTransactions(Action<bool> callback) { Engine.Later(() => callback(true)); }
	}

	public static class UnityPurchasing
	{
		public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
		{
			Controller controller = new Controller(listener);
			Dictionary<string, (decimal, string)> prices = Store.Prices();
			foreach (ProductDefinition d in builder.products)
			{
				// Unity IAP takes this text from the store; here it is the price with two
				// decimals, a space and the currency code, so a line "gems 0.99 EUR" gives 0.99
				// EUR.
				ProductMetadata meta = prices.TryGetValue(d.id, out var p)
					? new ProductMetadata { localizedPrice = p.Item1, isoCurrencyCode = p.Item2, localizedPriceString = p.Item1.ToString("0.00", CultureInfo.InvariantCulture) + " " + p.Item2 }
					: null;
				controller.products.list.Add(new Product(d, meta));
			}
			Engine.Later(() =>
			{
				if (controller.products.list.Any(p => p.availableToPurchase)) listener.OnInitialized(controller, controller);
				else listener.OnInitializeFailed(InitializationFailureReason.NoProductsAvailable);
			});
		}
	}
}

namespace UnityEngine.Purchasing.Security
{
	/// <summary>The receipt validator, made with the store keys; this build checks no receipt with it.</summary>
	public class CrossPlatformValidator
	{
		/// <summary>
		/// Unity's validator keeps these keys to check receipts; this stub's ignores them and has
		/// no Validate method.
		/// </summary>
		public CrossPlatformValidator(byte[] googlePublicKey, byte[] appleRootCert, string appBundleId) { }
	}

	/// <summary>Generated store-key class: it holds no key here.</summary>
	public static class GooglePlayTangle { public static byte[] Data() { return new byte[0]; } }
	/// <summary>Generated store-key class: it holds no key here.</summary>
	public static class AppleTangle { public static byte[] Data() { return new byte[0]; } }
}
