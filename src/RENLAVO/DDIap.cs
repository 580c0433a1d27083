/*
 * Abstract in-app purchase interface. sInstance always resolves to DDIapMobile, and pGlobalAppNum
 * is the per-app number that the mobile store prefixes to item ids.
 */
using System.Security.Cryptography;
using UnityEngine;
using UnityEngine.Purchasing;

namespace RENLAVO
{
	public abstract class DDIap : MonoBehaviour
	{
		private static DDIap _sInstance = null;
		
		public static DDIap sInstance
		{
			get
			{ 
				if(_sInstance == null)
				{
					_sInstance = DDIapMobile.sInstance;
				}
				return _sInstance;
			}
		}

		/// <summary>
		/// 9999 marks the value as unset; the getter warns when 9999 or 0 is still present but
		/// returns it anyway, so product ids would be built from it.
		/// </summary>
		private int mGlobalAppNum = 9999;

		public int pGlobalAppNum
		{
			get
			{
				if(mGlobalAppNum == 9999 || mGlobalAppNum == 0)
				{
					DDMsg.msgBox("出错, 9999问题");
					DDLog.LogError("出错, 9999问题");
				}
				return mGlobalAppNum;
			}
			set
			{
                mGlobalAppNum = value;
            }
		}
		
		public abstract void RegisterItem(string aItemID);
		/// <summary>
		/// Callers of this delegate pass null errInfo on success.
		/// </summary>
		public delegate void OnBuy(string aItemID, string errInfo);
		public delegate void OnRestore(bool success);
		
		public abstract void Restore(string[] aItemIDs, OnBuy aOnBuy, OnRestore aOnRestore);
		
		
		public abstract void Init();
		public abstract void Buy(string aItemID, OnBuy aOnBuy);
		
		public abstract bool HasProductInfo();
		
		public abstract string GetProductName(string aItemID);
		
		public abstract string GetProductPrice(string aItemID);
	}
}
