/*
 * Sells consumable items through Unity Purchasing, turning each registered item id into a store
 * product id "g" + pGlobalAppNum + item id. A state machine gates requests: Init moves UNINIT to
 * INITING, the store's OnInitialized or OnInitializeFailed settles it, and Buy or Restore proceed
 * only from INIT_SUCCESS, switching to BUYING or RESTORING until the store answers. A single
 * mOnBuy slot holds the wrapped callback of the latest Buy or Restore, and ProcessPurchase and
 * OnPurchaseFailed report through it with the prefix stripped. The hourglass is shown while a
 * store request is in flight, and the store answer handlers hide it.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using UnityEngine;
using UnityEngine.Purchasing;

namespace RENLAVO
{
	public class DDIapMobile : DDIap , IStoreListener
	{
		enum DDIapMobileState
		{
			UNINIT,
			INITING,
			INIT_FAILED,
			INIT_SUCCESS,
			
			BUYING,
			RESTORING,
		}
		private static DDIapMobile _sInstance = null;
		
		public static DDIapMobile sInstance
		{
			get
			{ 
				if(_sInstance == null)
				{
					var container = new GameObject();
					container.name = "DDIapMobile";
					UnityEngine.Object.DontDestroyOnLoad(container);
					_sInstance = container.AddComponent<DDIapMobile>();
				}
				return _sInstance;
			}
		}
		
		
		private DDIapMobileState mState = DDIapMobileState.UNINIT;
		
		private IStoreController mStoreController;
		private IExtensionProvider mStoreExtensionProvider;
		
		/// <summary>
		/// Only the keys are used, as the set of registered item ids; the values are always null.
		/// </summary>
		private SortedDictionary<string, string> mItems = new SortedDictionary<string, string>();
		
		
		private OnBuy mOnBuy;
		
		
		private string mLastInitFailedString = string.Empty;
		
		public override void RegisterItem(string aItemID)
		{
			// Registering the same id twice is harmless. Items must be registered before Init,
			// since Init reads this set only once.
			mItems[aItemID] = null;
		}
		
		public override void Init()
		{				
			// Repeated Init calls are ignored; only the INIT_FAILED paths in Buy and Restore reset
			// to UNINIT to retry.
			if(mState != DDIapMobileState.UNINIT)
			{
				return;
			}
			mState = DDIapMobileState.INITING;
			

			var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());

			//register item id
			foreach(var item in mItems)
			{
				// Example: with pGlobalAppNum 12 and item "coins", the registered product is
				// "g12coins".
				builder.AddProduct("g" + pGlobalAppNum + item.Key, ProductType.Consumable);
			}

			UnityPurchasing.Initialize(this, builder);
		}
		
		public void OnInitialized (IStoreController controller, IExtensionProvider extensions)
		{
			mStoreController = controller;
			mStoreExtensionProvider = extensions;
			
			
			mState = DDIapMobileState.INIT_SUCCESS;
		}
		
		
		public void OnInitializeFailed (InitializationFailureReason error)
		{
			mStoreController = null;
			mStoreExtensionProvider = null;
			
			
			mState = DDIapMobileState.INIT_FAILED;
			
			// Kept for the "Init failed" message shown on the next Buy or Restore.
			mLastInitFailedString = error.ToString();
		}
		
		public PurchaseProcessingResult ProcessPurchase (PurchaseEventArgs args)
		{
			// Any purchase answer, including restored ones, returns the store to the ready state.
			mState = DDIapMobileState.INIT_SUCCESS;
			
			DDHourGlass.HideHourGlass();
			
			if(args.purchasedProduct.definition.storeSpecificId.Length > ("g" + pGlobalAppNum).Length)
			{
				// Strips the prefix: "g12coins" minus the 3-character "g12" gives "coins".
				mOnBuy(args.purchasedProduct.definition.id.Substring(("g" + pGlobalAppNum).Length), null);
			}
			else
			{
				mOnBuy(args.purchasedProduct.definition.id, null);
			}

			
			// Complete marks the purchase as processed by the app rather than pending.
			return PurchaseProcessingResult.Complete;
		}
		
		
		public void OnPurchaseFailed (Product product, PurchaseFailureReason failureReason)
		{
			mState = DDIapMobileState.INIT_SUCCESS;
			
			
			DDHourGlass.HideHourGlass();
			
			if(product.definition.storeSpecificId.Length > ("g" + pGlobalAppNum).Length)
			{
				mOnBuy(product.definition.storeSpecificId.Substring(("g" + pGlobalAppNum).Length), failureReason.ToString());
			}
			else
			{
				mOnBuy(product.definition.storeSpecificId, failureReason.ToString());
			}
			
		}
		
		public override void Restore(string[] aItemIDs, OnBuy aOnBuy, OnRestore aOnRestore)
		{
			// Same wrapper as in Buy: hides the hourglass, shows a box for non-empty error text,
			// maps empty text to null, logs the event, then forwards to the caller.
			mOnBuy = delegate(string myItemID, string myErrorInfo)
			{
				DDHourGlass.HideHourGlass();
				
				if(!string.IsNullOrEmpty(myErrorInfo))
				{
					DDMsg.msgBox(myErrorInfo, "A error occurs, please try later.");
				}
				
				
				if(string.Empty.Equals(myErrorInfo))
				{
					myErrorInfo = null;
				}
				
				DDGAv4Init.sInstance.LogEvent("iap", "success", myItemID, 0L);
				
				aOnBuy(myItemID, myErrorInfo);
			};
			
			
			// While not ready, each requested item gets its own failure callback.
			if(mState == DDIapMobileState.INITING)
			{
				foreach(string itemID in aItemIDs)
				{
					mOnBuy(itemID, "Waiting for products info, please try again later. (" + mState + ")");
				}
				
				return;
			}
			else if(mState == DDIapMobileState.INIT_FAILED)
			{
				foreach(string itemID in aItemIDs)
				{
					mOnBuy(itemID, "Init failed, please try again later. (" + mState + ": " + mLastInitFailedString + ")");
				}
				
				// Resets and restarts initialization so a later attempt can succeed.
				mState = DDIapMobileState.UNINIT;
				Init();
				
				return;
			}
			else if(mState != DDIapMobileState.INIT_SUCCESS)
			{
				foreach(string itemID in aItemIDs)
				{
					mOnBuy(itemID, "InAppPurchase Server busy. (" + mState + ")");
				}
				
				return;
			}
			
			

			
			DDHourGlass.ShowHourGlass();
			
			// The state stays RESTORING until RestoreTransactions answers; restored items
			// themselves arrive through ProcessPurchase.
			mState = DDIapMobileState.RESTORING;
			
			// Fetch the Apple store-specific subsystem.
			var apple = mStoreExtensionProvider.GetExtension<IAppleExtensions>();
			// Begin the asynchronous process of restoring purchases. Expect a confirmation response in 
			// the Action<bool> below, and ProcessPurchase if there are previously purchased products to restore.
			
			apple.RestoreTransactions(result => {
				mState = DDIapMobileState.INIT_SUCCESS;
				// The first phase of restoration. If no more responses are received on ProcessPurchase then 
				// no purchases are available to be restored.
				if(result)
				{
					aOnRestore(true);
				}
				else
				{
					aOnRestore(false);
				}
			});
		}
		
		public override void Buy(string aItemID, OnBuy aOnBuy)
		{
			DDGAv4Init.sInstance.LogEvent("iap", "click", aItemID, 0L);
			
			mOnBuy = delegate(string myItemID, string myErrorInfo)
			{
				DDHourGlass.HideHourGlass();
				
				if(!string.IsNullOrEmpty(myErrorInfo))
				{
					DDMsg.msgBox(myErrorInfo, "A error occurs, please try later.");
				}
				
				
				// Normalizes empty text to null, so callers see a single success value.
				if(string.Empty.Equals(myErrorInfo))
				{
					myErrorInfo = null;
				}
				
				DDGAv4Init.sInstance.LogEvent("iap", "success", myItemID, 0L);
				
				aOnBuy(myItemID, myErrorInfo);
			};
			
			
			if(mState == DDIapMobileState.INITING)
			{
				mOnBuy(aItemID, "Waiting for products info, please try again later. (" + mState + ")");
				
				return;
			}
			else if(mState == DDIapMobileState.INIT_FAILED)
			{
				mOnBuy(aItemID, "Init failed, please try again later. (" + mState + ": " + mLastInitFailedString + ")");
				
				mState = DDIapMobileState.UNINIT;
				Init();
				
				return;
			}
			else if(mState != DDIapMobileState.INIT_SUCCESS)
			{
				mOnBuy(aItemID, "InAppPurchase Server busy. (" + mState + ")");
				return;
			}
			
			// The branches above reject calls while BUYING or RESTORING, so only one store request
			// is in flight.
			mState = DDIapMobileState.BUYING;
			
			DDHourGlass.ShowHourGlass();
			
			
			Product product = mStoreController.products.WithID("g" + pGlobalAppNum + aItemID);
            
            if(product != null && product.availableToPurchase) 
			{
				mStoreController.InitiatePurchase(product);
			}
			else
			{
					// State and hourglass are reset here because no store callback follows this
					// path.
					DDHourGlass.HideHourGlass();
					mState = DDIapMobileState.INIT_SUCCESS;
					mOnBuy(aItemID, "Item Not Found. ");
			}			
		}
		
		public override bool HasProductInfo()
		{
			if(mStoreController != null)
			{
				// Returns true only when the catalog is non-empty and every product in it is
				// available to purchase.
				HashSet<Product> all = mStoreController.products.set;
				
				if(all.Count == 0)
				{
					return false;
				}
				
				foreach(Product p in all)
				{
					Product p1 = mStoreController.products.WithID(p.definition.id);
					if(p1 == null || !p1.availableToPurchase)
					{
						return false;
					}
				}
                
                return true;
			}
			
			return false;
		}
		
		
		public override string GetProductName(string aItemID)
		{
			if(mStoreController != null)
			{
				Product product = mStoreController.products.WithID("g" + pGlobalAppNum + aItemID);
				if(product != null && product.availableToPurchase)
				{
					return product.metadata.localizedTitle;
				}
			}
			
			// Fallback used when the store is not initialized or the product is unknown or
			// unavailable.
			return aItemID + " price not found";
			
		}
		
		public override string GetProductPrice(string aItemID)
		{
			if(mStoreController != null)
			{
				Product product = mStoreController.products.WithID("g" + pGlobalAppNum + aItemID);
				if(product != null && product.availableToPurchase)
				{
					return product.metadata.localizedPriceString;
				}
			}
			
			return aItemID + " price not found";
			
		}
	}
	
}
