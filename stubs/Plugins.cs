// Stand-ins for the plug-ins: Unity IAP (billing, not rebuilt: every purchase is answered unpaid
// unless a test sets UnityPurchasing.approve), Unity Ads (ads, not rebuilt: a blank ad that is
// always watched to the end) and the web view plug-in (WebViewObject, a plain component).
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Purchasing.Extension;

namespace UnityEngine.Purchasing
{
    public enum ProductType
    {
        Consumable, NonConsumable
    }

    public enum PurchaseProcessingResult
    {
        Complete
    }

    public enum InitializationFailureReason
    {
        PurchasingUnavailable
    }

    public enum PurchaseFailureReason
    {
        PaymentDeclined
    }

    public class ProductDefinition
    {
        public string id;
        public string storeSpecificId;
    }

    public class Product
    {
        public ProductDefinition definition;
        public bool availableToPurchase;
    }

    public class ProductCollection
    {
        internal readonly List<Product> all = new List<Product>();

        public Product WithID(string id)
        {
            return all.Find(p => p.definition.id == id);
        }
    }

    public class PurchaseEventArgs
    {
        public Product purchasedProduct;
    }

    public class StandardPurchasingModule
    {
        public static StandardPurchasingModule Instance()
        {
            return new StandardPurchasingModule();
        }
    }

    public class ConfigurationBuilder
    {
        internal readonly ProductCollection products = new ProductCollection();

        public static ConfigurationBuilder Instance(StandardPurchasingModule module)
        {
            return new ConfigurationBuilder();
        }

        public void AddProduct(string id, ProductType type)
        {
            products.all.Add(new Product { definition = new ProductDefinition { id = id, storeSpecificId = id }, availableToPurchase = true });
        }
    }

    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        void OnInitializeFailed(InitializationFailureReason reason);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args);
        void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason);
    }

    public interface IStoreController
    {
        ProductCollection products { get; }
        void InitiatePurchase(Product product);
    }

    public static class UnityPurchasing
    {
        public static bool approve;

        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            Store store = new Store { listener = listener, products = builder.products };
            listener.OnInitialized(store, store);
        }
    }

    class Store : IStoreController, IExtensionProvider, IAppleExtensions
    {
        internal IStoreListener listener;
        public ProductCollection products { get; internal set; }

        public void InitiatePurchase(Product product)
        {
            if (UnityPurchasing.approve)
            {
                listener.ProcessPurchase(new PurchaseEventArgs { purchasedProduct = product });
            }
            else
            {
                listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
            }
        }

        public T GetExtension<T>() where T : class
        {
            return this as T;
        }

        public void RestoreTransactions(Action<bool> callback)
        {
            callback(false);
        }
    }
}

namespace UnityEngine.Purchasing.Extension
{
    public interface IExtensionProvider
    {
        T GetExtension<T>() where T : class;
    }

    public interface IAppleExtensions
    {
        void RestoreTransactions(Action<bool> callback);
    }
}

namespace UnityEngine.Advertisements
{
    public enum ShowResult
    {
        Failed, Skipped, Finished
    }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        internal static bool initialized;

        public static void Initialize(string gameId)
        {
            initialized = true;
        }

        public static bool IsReady(string placementId)
        {
            return initialized;
        }

        public static void Show(string placementId, ShowOptions options)
        {
            Debug.Log("[ad] " + placementId);
            options.resultCallback(ShowResult.Finished);
        }
    }
}

public class WebViewObject : MonoBehaviour
{
}
