// Stand-in for Unity IAP (UnityEngine.Purchasing): a store that initialises on the next frame with
// the registered products and a price string each ("$0.99", "$1.99", ... by order of
// registration). Every purchase answers unpaid (OnPurchaseFailed, PaymentDeclined) on the next
// frame, unless a test's own call has set UnityPurchasing.StandInPays (EngineHost.Reset clears
// it); restore finds nothing.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine.Purchasing
{
    public enum ProductType
    {
        Consumable,
    }

    public enum PurchaseProcessingResult
    {
        Complete,
    }

    public enum InitializationFailureReason
    {
        NoProductsAvailable,
    }

    public enum PurchaseFailureReason
    {
        ProductUnavailable,
        PaymentDeclined,
    }

    public interface IPurchasingModule
    {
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
        internal readonly List<ProductDefinition> mProducts = new List<ProductDefinition>();

        public static ConfigurationBuilder Instance(IPurchasingModule module)
        {
            // The module is ignored, whereas Unity IAP's builder takes its store configuration
            // from the module.
            return new ConfigurationBuilder();
        }

        public ConfigurationBuilder AddProduct(string id, ProductType type)
        {
            mProducts.Add(new ProductDefinition { id = id, storeSpecificId = id, type = type });
            return this;
        }
    }

    public class ProductDefinition
    {
        public string id { get; internal set; }
        public string storeSpecificId { get; internal set; }
        public ProductType type { get; internal set; }
    }

    public class ProductMetadata
    {
        public string localizedPriceString { get; internal set; }
        public string localizedTitle { get; internal set; }
    }

    public class Product
    {
        public ProductDefinition definition { get; internal set; }
        public ProductMetadata metadata { get; internal set; }
        public bool availableToPurchase { get; internal set; }
    }

    public class ProductCollection
    {
        public HashSet<Product> set { get; } = new HashSet<Product>();

        public Product WithID(string id)
        {
            foreach (Product p in set)
            {
                if (p.definition.id == id)
                {
                    return p;
                }
            }
            return null;
        }
    }

    public class PurchaseEventArgs
    {
        public Product purchasedProduct { get; internal set; }
    }

    public interface IStoreListener
    {
        void OnInitializeFailed(InitializationFailureReason error);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
        void OnPurchaseFailed(Product i, PurchaseFailureReason p);
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
    }

    public interface IStoreController
    {
        ProductCollection products { get; }
        void InitiatePurchase(Product product);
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

    public static class UnityPurchasing
    {
        // The billing switch: false (unpaid) unless a test sets it. Nothing else may set it.
        public static bool StandInPays;

        static UnityPurchasing()
        {
            EngineHost.Resetting += () => StandInPays = false;
        }

        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            StandInStore store = new StandInStore(listener);
            for (int i = 0; i < builder.mProducts.Count; i++)
            {
                ProductDefinition d = builder.mProducts[i];
                string price = "$" + (i + 0.99).ToString("0.00", CultureInfo.InvariantCulture);
                // The title is the product id, whereas Unity IAP gives the name the store holds
                // for the product.
                store.products.set.Add(new Product
                {
                    definition = d,
                    metadata = new ProductMetadata { localizedPriceString = price, localizedTitle = d.id },
                    availableToPurchase = true,
                });
            }
            SdkFrames.After(1, () =>
            {
                if (store.products.set.Count == 0)
                {
                    Debug.Log("[IAP] initialise failed: no products");
                    listener.OnInitializeFailed(InitializationFailureReason.NoProductsAvailable);
                    return;
                }
                Debug.Log("[IAP] initialised with " + store.products.set.Count + " products");
                listener.OnInitialized(store, store);
            });
        }
    }

    // The store behind the stand-in: controller, extension provider and the Apple extension.
    class StandInStore : IStoreController, IExtensionProvider, IAppleExtensions
    {
        readonly IStoreListener mListener;

        public StandInStore(IStoreListener listener)
        {
            mListener = listener;
        }

        public ProductCollection products { get; } = new ProductCollection();

        public void InitiatePurchase(Product product)
        {
            SdkFrames.After(1, () =>
            {
                if (product == null || !products.set.Contains(product))
                {
                    mListener.OnPurchaseFailed(product, PurchaseFailureReason.ProductUnavailable);
                }
                else if (UnityPurchasing.StandInPays)
                {
                    Debug.Log("[IAP] purchase " + product.definition.id + ": paid " + product.metadata.localizedPriceString);
                    mListener.ProcessPurchase(new PurchaseEventArgs { purchasedProduct = product });
                }
                else
                {
                    Debug.Log("[IAP] purchase " + product.definition.id + ": unpaid");
                    mListener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
                }
            });
        }

        public T GetExtension<T>() where T : IStoreExtension
        {
            return (T)(object)this;
        }

        // Consumables are never restored, so a restore succeeds with nothing to hand back.
        public void RestoreTransactions(Action<bool> callback)
        {
            SdkFrames.After(1, () => callback(true));
        }
    }
}
