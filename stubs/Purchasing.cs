// Stand-in for Unity IAP (UnityEngine.Purchasing). There is no store here: UnityPurchasing.Initialize answers
// OnInitializeFailed. Only a test's own call makes a Store with products and prices.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Purchasing
{
    public enum ProductType { Consumable, NonConsumable, Subscription }
    public enum PurchaseProcessingResult { Complete, Pending }
    public enum PurchaseFailureReason { PurchasingUnavailable, UserCancelled, Unknown }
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
    }

    public interface IStoreExtension
    {
    }

    public interface IAppleExtensions : IStoreExtension
    {
        void RestoreTransactions(Action<bool> callback);
    }

    public interface IExtensionProvider
    {
        T GetExtension<T>() where T : IStoreExtension;
    }

    public interface IPurchasingModule
    {
    }

    public class ProductDefinition
    {
        public string id;
        public string storeSpecificId;
    }

    public class ProductMetadata
    {
        public string localizedPriceString;
    }

    public class Product
    {
        public ProductDefinition definition;
        public ProductMetadata metadata;

        public Product(string id, string localizedPriceString)
        {
            definition = new ProductDefinition { id = id, storeSpecificId = id };
            metadata = new ProductMetadata { localizedPriceString = localizedPriceString };
        }
    }

    public class ProductCollection
    {
        internal Product[] all;

        public Product WithID(string id)
        {
            return all.FirstOrDefault(p => p.definition.id == id);
        }
    }

    public class PurchaseEventArgs
    {
        public Product purchasedProduct;

        public PurchaseEventArgs(Product purchasedProduct)
        {
            this.purchasedProduct = purchasedProduct;
        }
    }

    public class StandardPurchasingModule : IPurchasingModule
    {
        public static StandardPurchasingModule Instance()
        {
            return new StandardPurchasingModule();
        }
    }

    public class ConfigurationBuilder
    {
        internal readonly List<string> productIds = new List<string>();

        public static ConfigurationBuilder Instance(IPurchasingModule module)
        {
            // The module is ignored and the builder keeps only ids, while in Unity IAP the module
            // supplies the store that the builder configures.
            return new ConfigurationBuilder();
        }

        public ConfigurationBuilder AddProduct(string id, ProductType type)
        {
            // The product type is dropped here, unlike Unity IAP, which records each product's id
            // together with its type.
            productIds.Add(id);
            return this;
        }
    }

    public static class UnityPurchasing
    {
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            Console.WriteLine("store: no store for " + builder.productIds.Count + " products");
            listener.OnInitializeFailed(InitializationFailureReason.PurchasingUnavailable);
        }
    }

    // A store with products and prices, made by a test's own call only; it has no Apple extensions.
    public class Store : IStoreController, IExtensionProvider
    {
        public ProductCollection products { get; private set; }

        public Store(params Product[] all)
        {
            products = new ProductCollection { all = all };
        }

        public T GetExtension<T>() where T : IStoreExtension
        {
            return default(T);
        }
    }
}
