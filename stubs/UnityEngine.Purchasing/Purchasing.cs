// Stand-in for Unity IAP and the Play store behind it: initialising answers OnInitialized at the end
// of the frame with the configured products, all available; a purchase answers unpaid
// (OnPurchaseFailed) unless a test's own call to StandInStore.PayNextPurchase lets the next one go
// through (ProcessPurchase); the Apple extension's restore finds no purchases.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Purchasing
{
    /// <summary>
    /// payNext is static and is read and cleared when InitiatePurchase is called, not when the
    /// posted answer runs. One PayNextPurchase therefore pays exactly one purchase, and Restart
    /// clears it. These enums hold one member or none, fewer than Unity IAP's.
    /// </summary>
    public enum ProductType
    {
        NonConsumable
    }

    public enum InitializationFailureReason
    {
    }

    public enum PurchaseProcessingResult
    {
        Complete
    }

    public enum PurchaseFailureReason
    {
        PaymentDeclined
    }

    public interface IPurchasingModule
    {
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

    public interface IStoreController
    {
        ProductCollection products { get; }

        void InitiatePurchase(Product product);
    }

    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);

        void OnInitializeFailed(InitializationFailureReason error);

        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);

        void OnPurchaseFailed(Product i, PurchaseFailureReason p);
    }

    public class StandardPurchasingModule : IPurchasingModule
    {
        public static StandardPurchasingModule Instance() => new StandardPurchasingModule();
    }

    public class ConfigurationBuilder
    {
        internal readonly List<Product> products = new List<Product>();

        public static ConfigurationBuilder Instance(IPurchasingModule first) => new ConfigurationBuilder();

        public ConfigurationBuilder AddProduct(string id, ProductType type)
        {
            products.Add(new Product(id));
            return this;
        }
    }

    public class ProductDefinition
    {
        public string id;
        public string storeSpecificId;
    }

    public class Product
    {
        public Product(string id) => definition = new ProductDefinition { id = id, storeSpecificId = id };

        public ProductDefinition definition { get; }

        /// <summary>
        /// Always true here. In Unity IAP it follows what the store reports for the product.
        /// </summary>
        public bool availableToPurchase => true;
    }

    public class ProductCollection
    {
        readonly List<Product> all;

        internal ProductCollection(List<Product> all) => this.all = all;

        public Product WithID(string id) => all.FirstOrDefault(product => product.definition.id == id);
    }

    public class PurchaseEventArgs
    {
        public PurchaseEventArgs(Product purchasedProduct) => this.purchasedProduct = purchasedProduct;

        public Product purchasedProduct { get; }
    }

    public static class UnityPurchasing
    {
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            Console.WriteLine("Store: initializing");
            var store = new StandInStore(listener, builder.products);
            Host.Post(() => listener.OnInitialized(store, store));
        }
    }

    /// <summary>The store behind UnityPurchasing.</summary>
    public class StandInStore : IStoreController, IExtensionProvider, IAppleExtensions
    {
        static bool payNext;
        readonly IStoreListener listener;

        internal StandInStore(IStoreListener listener, List<Product> products)
        {
            this.listener = listener;
            this.products = new ProductCollection(products);
        }

        /// <summary>For a test only: the next purchase is paid.</summary>
        public static void PayNextPurchase() => payNext = true;

        internal static void Restart() => payNext = false;

        public ProductCollection products { get; }

        public void InitiatePurchase(Product product)
        {
            bool paid = payNext;
            payNext = false;
            Console.WriteLine("Store: " + product.definition.id + (paid ? " paid" : " unpaid"));
            Host.Post(() =>
            {
                if (paid)
                {
                    listener.ProcessPurchase(new PurchaseEventArgs(product));
                }
                else
                {
                    listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
                }
            });
        }

        public T GetExtension<T>() where T : IStoreExtension => (T)(object)this;

        public void RestoreTransactions(Action<bool> callback)
        {
            Console.WriteLine("Store: no purchases to restore");
            callback(true);
        }
    }
}
