/*
 * Simulates banner, rewarded and interstitial ("page") ads without a real ad network. It
 * instantiates UI canvas prefabs loaded through DDResourcesDD and wires their buttons to
 * callbacks. Each ad kind's readiness is a bool flag that random checks turn on and a show turns
 * off, so availability varies between calls. Whether an ad is on screen is found by looking up its
 * canvas by name, which is why every instantiated copy is renamed. Reward and page ads set
 * Time.timeScale to 0 while visible and restore it from a button callback, and any reward ad
 * request makes the next page ad request be skipped.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

namespace RENLAVO
{
	public class DDAdStandAlone : DDAd
	{	
		/// <summary>
		/// Backing field of the lazily created singleton returned by sInstance.
		/// </summary>
		private static DDAdStandAlone _sInstance = null;
		
		/// <summary>
		/// Which reward ad kind the current attempt uses; None means a new kind is drawn on the
		/// next readiness check.
		/// </summary>
		private enum RewardAdType
		{
			None,
			Self,
			Video,
		}
		
		private enum PageAdType
		{
			None,
			Page,
		}
		/// <summary>
		/// A failed readiness check or a finished show resets this to None.
		/// </summary>
		private RewardAdType _mRewardAdType;
		
		/// <summary>
		/// Realtime timestamp of the last accepted RewardAdShow call, used for a one-second
		/// debounce; it starts at 0, so the first call passes once the app has run for more than a
		/// second.
		/// </summary>
		private float _mLastClickShowAd;
		
		
		//self
		bool _mSelfIsReady;
		
		//page
		bool _mPageIsReady;

		//用于临时的屏蔽掉奖惩广告弹出后马上弹出插页广告的举动
		//有时候由于外部handle的原因，奖惩广告已经消失了
		//但是外部handle要求hourglass在ms内消失
		//这样如果刚好插页如果插页广告此时弹出，会发生冲突
		//所以通过这个变量来确保奖惩广告弹出后，紧接着的下一次插页广告不会弹出
		private bool _mSkipNextPageAdShow;

		public static DDAdStandAlone sInstance
		{
			get
			{
				// On first access, creates a GameObject kept across scene loads and attaches the
				// component, so later calls reuse that instance.
				if(_sInstance == null)
				{
					var container = new GameObject();
					container.name = "DDAdStandAlone";
					UnityEngine.Object.DontDestroyOnLoad(container);
					_sInstance = container.AddComponent<DDAdStandAlone>();
				}
				return _sInstance;
			}
		}
		
		
		public override void BannerAdShow(bool aBottom = true)
		{	
			if(DDAd.sInstance.IsNoAd()){ 
				return;
			}
			// Removes any existing top or bottom banner first, so the new banner replaces the old
			// one.
			BannerAdDestroy();
			
			string mResName = null;
			if(aBottom)
				mResName = "StandAloneBannerBottomCanvas";
			else
				mResName = "StandAloneBannerTopCanvas";

			var container = DDResourcesDD.Load(mResName) as GameObject;
			
			var go = GameObject.Instantiate(container);
			// The name must match the names BannerAdDestroy searches for.
			go.name = mResName;
			DontDestroyOnLoad(go);

			Button btn = go.transform.Find("Button").GetComponent<Button>();
			// The banner's own button closes it.
			btn.onClick.AddListener(() => {
				BannerAdDestroy();
				return;
			});
		}
		public override void BannerAdDestroy()
		{
			if(GameObject.Find("StandAloneBannerTopCanvas"))
			{
				GameObject.Destroy(GameObject.Find("StandAloneBannerTopCanvas"));
			}
			if(GameObject.Find("StandAloneBannerBottomCanvas"))
			{
				GameObject.Destroy(GameObject.Find("StandAloneBannerBottomCanvas"));
			}
		}
		
		public override bool RewardAdIsReady()
		{
			if(_mRewardAdType == RewardAdType.None)
			{
				// Draws only when no kind is pending, so repeated checks keep the same kind until
				// a check fails or an ad is shown.
				_mRewardAdType = (RewardAdType)DDRandom.RangeInt(this, (int)RewardAdType.Self, (int)RewardAdType.Video + 1);
			}
			
			if(_mRewardAdType == RewardAdType.Self)
			{
				if(_mySelfIsAdReady()){ 
					return true; 
				}
				else{ 
					// Clearing the kind lets the next check draw again instead of retrying the
					// same kind.
					_mRewardAdType = RewardAdType.None;
					return false; 
				}
			}
			else if(_mRewardAdType == RewardAdType.Video)
			{
				if(_myVideoIsAdReady()){ 
					return true; 
				}
				else{ 
					_mRewardAdType = RewardAdType.None;
					return false;
				}
			}
			
			_mRewardAdType = RewardAdType.None;
			return false;
		}
		
		public override bool RewardAdIsShowing()
		{ 
			// Only the video canvas counts as a showing reward ad here; the self ad canvas is not
			// checked.
			return _myVideoIsAdShowing(); 
		}
		
		
		//show the reward ad
        public override void RewardAdShow(Action<bool> aBonusAction = null)
		{			
			
			// Every exit path, including rejections, goes through this wrapper, so each
			// RewardAdShow call sets the skip flag for the next page ad.
			Action<bool> callBonusAction = (aIsSuccess) => {
				_mSkipNextPageAdShow = true;
				if(aBonusAction != null)
					aBonusAction(aIsSuccess);
			};
			
			float now = Time.realtimeSinceStartup;
			// Debounce example: a call at 10.0 s is accepted, one at 10.6 s is rejected with
			// false, and one at 11.2 s is accepted.
			if((now - _mLastClickShowAd) > 1.0f)
			{
				_mLastClickShowAd = now;
			}
			else
			{
				callBonusAction(false);
				return;
			}

			
			DDLog.LogMethod();
			if(!RewardAdIsReady())
			{
				DDLog.Log("广告还没有准备好");
				DDMsg.msgBox("No Ad Fill");
				
				callBonusAction(false);
				return;
			}
			
			DDLog.Log(_mRewardAdType);
			// Pauses the game during the ad; the saved scale is written back in the completion
			// callback.
			var lastTimeScale = Time.timeScale;
			Time.timeScale = 0f;
			if(_mRewardAdType == RewardAdType.Self)
			{
				_mySelfShowAd((aSuccess) => {
					if(lastTimeScale != 0f)
					{
						Time.timeScale = lastTimeScale;
					}
					_mRewardAdType = RewardAdType.None;
					callBonusAction(aSuccess);
				});
			}
			else if(_mRewardAdType == RewardAdType.Video)
			{
				_myVideoShowAd((aSuccess) => {
					Time.timeScale = lastTimeScale;
					_mRewardAdType = RewardAdType.None;
					callBonusAction(aSuccess);
                });
			}
		}
		
		public override bool PageAdIsReady()
		{ 
			return _myPageIsAdReady();
		}
		
		public override bool PageAdIsShowing()
		{ 
			return _myPageIsAdShowing(); 
		}
		
		
		private bool _mySelfIsAdReady()
		{	
			if(!_mSelfIsReady)
			{
				// While not ready, each check has a 66 in 100 chance of becoming ready, since
				// Range(0, 100) yields 0 to 99. Once true, the flag stays true until a show
				// consumes it.
				if(UnityEngine.Random.Range(0, 100) < 66)
				{
					_mSelfIsReady = true;
				}
			}
			
			return _mSelfIsReady;
		}
		private bool _mySelfIsAdShowing()
		{
			return GameObject.Find("StandAloneSelfAdCanvas");
		}
		private void _mySelfShowAd(Action<bool> aBonusAction = null)
		{
			if(_mySelfIsAdShowing())
			{
				if(aBonusAction != null)
				{
					aBonusAction(false);
				}
				return;
			}
			else if(!_mySelfIsAdReady())
			{
				if(aBonusAction != null)
				{
					aBonusAction(false);
				}
				return;
			}
			
			// Consumes readiness, so the next self ad must pass a new random check.
			_mSelfIsReady = false;
			
			
			var container = DDResourcesDD.Load("StandAloneSelfAdCanvas") as GameObject;
			
			
			var go = GameObject.Instantiate(container);
			go.name = "StandAloneSelfAdCanvas";
			DontDestroyOnLoad(go);
			
			Button btn = null;
			// Both buttons report the outcome and destroy the canvas, after which
			// _mySelfIsAdShowing no longer finds it.
			btn = DDTransform.ddexFindDescendant(go.transform, "/Panel/ButtonBonus").GetComponent<Button>();
			btn.onClick.AddListener(() => {
				if(aBonusAction != null)
				{
					aBonusAction(true);
				}
				GameObject.Destroy(go);
			});
			
			btn = DDTransform.ddexFindDescendant(go.transform, "/Panel/ButtonNoBonus").GetComponent<Button>();
			btn.onClick.AddListener(() => {
				if(aBonusAction != null)
				{
					aBonusAction(false);
				}
				GameObject.Destroy(go);
			});

			
		}
		
		private bool _myPageIsAdReady()
		{
			if(!_mPageIsReady)
			{
				if(UnityEngine.Random.Range(0, 100) < 66)
				{
					_mPageIsReady = true;
				}
			}
			
			return _mPageIsReady;
			

		}
		private bool _myPageIsAdShowing()
		{
			return GameObject.Find("StandAlonePageAdCanvas");
		}
		public override void PageAdShow(Action<bool> aBonusAction = null)
		{ 
			
			if(DDAd.sInstance.IsNoAd()){ 
				if(aBonusAction != null)
				{
					aBonusAction(false);
				}
				return;
			}
			
			// Consumes the flag set by the reward ad wrapper, so one page ad request after a
			// reward ad is dropped.
			if(_mSkipNextPageAdShow)
			{
				_mSkipNextPageAdShow = false;
				if(aBonusAction != null)
				{
					aBonusAction(false);
				}
				return;
			}
			if(_myPageIsAdShowing())
			{
				if(aBonusAction != null)
				{
					aBonusAction(false);
				}
				return;
			}
			else if(!_myPageIsAdReady())
			{
				if(aBonusAction != null)
				{
					aBonusAction(false);
				}
				return;
			}
			
			_mPageIsReady = false;
			
			var container = DDResourcesDD.Load("StandAlonePageAdCanvas") as GameObject;
			
			
			var go = GameObject.Instantiate(container);
			go.name = "StandAlonePageAdCanvas";
			DontDestroyOnLoad(go);

			var savedTimeScale = Time.timeScale;
			// The interstitial keeps the game paused until its button is pressed.
			Time.timeScale = 0;
			
			
			Button btn = null;
			btn = DDTransform.ddexFindDescendant(go.transform, "/Panel/ButtonBonus").GetComponent<Button>();
			btn.onClick.AddListener(() => {
				if(savedTimeScale != 0)
				{
					Time.timeScale = savedTimeScale;
				}
				if(aBonusAction != null)
				{
					// The reported outcome is random and true about half the time.
					aBonusAction(UnityEngine.Random.Range(0, 100) < 50);
				}
				GameObject.Destroy(go);
			});
			
			
		}
		
		/// <summary>
		/// Video readiness flag, following the same rules as _mSelfIsReady.
		/// </summary>
		private bool mVideoIsReady;
		
		
		private bool _myVideoIsAdReady()
		{
			if(!mVideoIsReady)
			{
				if(UnityEngine.Random.Range(0, 100) < 66)
				{
					mVideoIsReady = true;
				}
			}
			
			return mVideoIsReady;

		}

		
		private bool _myVideoIsAdShowing()
		{
			return GameObject.Find("StandAloneVideoAdCanvas");
		}
		private void _myVideoShowAd(Action<bool> aBonusAction = null)
		{
			if(_myVideoIsAdShowing())
			{
				if(aBonusAction != null)
				{
					aBonusAction(false);
				}
				return;
			}
			else if(!_myVideoIsAdReady())
			{
				if(aBonusAction != null)
				{
					aBonusAction(false);
				}
				return;
			}
				
			// Consumes readiness before showing, as the other ad kinds do.
			mVideoIsReady = false;
			
			var container = DDResourcesDD.Load("StandAloneVideoAdCanvas") as GameObject;
			
			var go = GameObject.Instantiate(container);
			go.name = "StandAloneVideoAdCanvas";
			DontDestroyOnLoad(go);
			
			Button btn = null;
			btn = DDTransform.ddexFindDescendant(go.transform, "/Panel/ButtonBonus").GetComponent<Button>();
			btn.onClick.AddListener(() => {
				if(aBonusAction != null)
				{
					aBonusAction(true);
				}
				GameObject.Destroy(go);
			});
			
			btn = DDTransform.ddexFindDescendant(go.transform, "/Panel/ButtonNoBonus").GetComponent<Button>();
			btn.onClick.AddListener(() => {
				if(aBonusAction != null)
				{
					aBonusAction(false);
				}
				GameObject.Destroy(go);
			});
		}
	}
}
