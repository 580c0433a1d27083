/*
 * Simulated store for exercising the DDIap interface without a real store. Init only sets a flag.
 * Buy and Restore show the hourglass, wait a random delay through DDDelay, and then report random
 * success or a test failure message through the given callback.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using UnityEngine;
using UnityEngine.Purchasing;

namespace RENLAVO
{
	public class DDIapStandAlone : DDIap
	{
		private static DDIapStandAlone _sInstance = null;
		
		public static DDIapStandAlone sInstance
		{
			get
			{ 
				if(_sInstance == null)
				{
					var container = new GameObject();
					container.name = "DDIapStandAlone";
					UnityEngine.Object.DontDestroyOnLoad(container);
					_sInstance = container.AddComponent<DDIapStandAlone>();
				}
				return _sInstance;
			}
		}
		
		private bool mIsInited;
		
		private SortedDictionary<string, string> mItems = new SortedDictionary<string, string>();
		private OnBuy mOnBuy;
		
		
		public override void RegisterItem(string aItemID)
		{
			// Only the keys are stored; the simulated purchases never read them.
			mItems[aItemID] = null;
		}
		
		public override void Init()
		{
			mIsInited = true;
		}
		
		public override void Buy(string aItemID, OnBuy aOnBuy)
		{
			mOnBuy = aOnBuy;
			
			// Calling Buy before Init fails at once with a message and skips the simulation.
			if(!mIsInited)
			{
				mOnBuy(aItemID, "还没有调用Init()方法");
				return;
			}
			
			DDHourGlass.ShowHourGlass();
			// Random.Range with ints excludes the upper bound, so the delay is 1, 2 or 3.
			DDDelay.DelayCall(UnityEngine.Random.Range(1, 4), () => {
				DDHourGlass.HideHourGlass();
				
				// About 75 in 100 purchases succeed.
				if(UnityEngine.Random.Range(0, 100) < 75)
				{
					mOnBuy(aItemID, null);
				}
				else
				{
					mOnBuy(aItemID, "失败，测试用的随机性的失败");
				}
			});
			
			
		}
		
		public override void Restore(string[] aItemIDs, OnBuy aOnBuy, OnRestore aOnRestore)
		{
			mOnBuy = aOnBuy;
			
			if(!mIsInited)
			{
				foreach(string itemID in aItemIDs)
				{
					mOnBuy(itemID, "还没有调用Init()方法");
				}
				
				return;
			}
			
			DDHourGlass.ShowHourGlass();
			DDDelay.DelayCall(UnityEngine.Random.Range(1, 4), () => {
				DDHourGlass.HideHourGlass();
				
				bool aSuccess = false;
				// Each item is rolled separately; the restore reports success if any item
				// succeeded, and false for an empty list.
				foreach(string itemID in aItemIDs)
				{
					if(UnityEngine.Random.Range(0, 100) < 75)
					{
						mOnBuy(itemID, null);
						aSuccess = true;
					}
					else
					{
						mOnBuy(itemID, "失败，测试用的随机性的失败");
					}
				}
				
				aOnRestore(aSuccess);
			});
			
			
		}
		
		public override bool HasProductInfo()
		{
			// Returns false only when the draw is 0, so product info sometimes appears missing.
			int n = DDRandom.RangeInt(this, 0, 4);
			if(n == 0)
			{
				return false;
			}
			
			return true;
		}
		
		
		public override string GetProductName(string aItemID)
		{
			return "name" + aItemID;
		}
		
		public override string GetProductPrice(string aItemID)
		{
			return "price" + aItemID;
		}
	}
}
