/*
 * Picks among four ad networks and an in-house self ad to serve banner, page and rewarded ads
 * through one persistent singleton. PageAdIsReady and RewardAdIsReady choose a ready provider and
 * cache it in mCurrentPageAd, mCurrentVideoAd, mFirstSelfAd or mLastSelfAd. PageAdShow and
 * RewardAdShow call those checks themselves, then show whichever cached slot is set and clear it
 * in the completion callback. While an ad is up, Time.timeScale is held at 0 and an hourglass is
 * shown. Page ads must also pass a rate-prompt gate and a 30-second cooldown, and returning to the
 * app can show a self ad.
 */
using UnityEngine;
using System;
using System.Collections.Generic;


namespace RENLAVO
{
public class DDAdMobile : DDAd
{
	#region PUBLIC FUNCTIONS
	/// <summary>
	/// Each network has a Page and a Video key, used to index mPageAds and mRewardAds. None is
	/// never added to either dictionary.
	/// </summary>
	public enum AdType
	{
		None,
		AdmobPage,
		AdmobVideo,
		UnityPage,
		UnityVideo,
		VunglePage,
		VungleVideo,
        AppLovinPage,
        AppLovinVideo,
    };
    private enum ShowStatus
    {
        Idle,
        Showing,
    };
    /// <summary>
    /// Filled in Start with one entry per network. The __Pick methods look providers up here by
    /// AdType.
    /// </summary>
    public Dictionary<AdType, IDDAdPage> mPageAds;
    public Dictionary<AdType, IDDAdReward> mRewardAds; 
	public IDDAdBanner mAdBanner;
    /// <summary>
    /// The self-ad singleton. mFirstSelfAd and mLastSelfAd hold this same object once picked; they
    /// differ only in which readiness check picks them and where they rank in the show order.
    /// </summary>
    private _DDSelfAD mSelfAd;

  

    private static DDAdMobile _sInstance = null;
	/// <summary>
	/// Created on first access on a new GameObject that survives scene loads. Unity calls Start
	/// later, so until then mIsInited is false and the public calls do nothing or return false.
	/// </summary>
	public static DDAdMobile sInstance{
		get{
			if (_sInstance == null) {
                GameObject tObject = new GameObject ();
				tObject.name = "DDAdMobile";
				DontDestroyOnLoad (tObject);
				_sInstance = tObject.AddComponent<DDAdMobile> ();
			}
			return _sInstance;
		}
	}
    /// <summary>
    /// Cached picks. Each stays set until the matching show callback nulls it, so later readiness
    /// checks and shows reuse the same provider.
    /// </summary>
    private IDDAdPage mCurrentPageAd;
    private IDDAdReward mCurrentVideoAd;
    private _DDSelfAD mFirstSelfAd;
    private _DDSelfAD mLastSelfAd;
    private bool mIsInited = false;

    /// <summary>
    /// Countdown of page-ad requests before the rate prompt, decremented by __IsNeedRate and
    /// compared with 0 by __NeedPageAdForFirstRun.
    /// </summary>
    float __lastCheckNeedRateTime = 4;
    
    bool __needRatePlayerPrefsCheck = true;
    bool __myNeedPageAd = false;
	public void Start()
	{
        // Set first, so every public entry point stops blocking once Start has run.
        mIsInited = true;

        DDMTDelayCallManager tMTDelayCallManager = DDMTDelayCallManager.sInstance;

		mAdBanner = new _DDBannerAD ();

		mRewardAds = new Dictionary<AdType, IDDAdReward> ();
		mPageAds = new Dictionary<AdType, IDDAdPage> ();
        mSelfAd = _DDSelfAD.sIntance;

        mRewardAds.Add(AdType.AdmobVideo, _DDAdmobVideoAD.sInstance);
        mPageAds.Add(AdType.AdmobPage, _DDAdmobPageAD.sInstance);
		

        mRewardAds.Add(AdType.UnityVideo, _DDUnityVideoAD.sInstance);
        mPageAds.Add(AdType.UnityPage, _DDUnityPageAD.sInstance);

        mRewardAds.Add(AdType.VungleVideo, _DDVungleVideoAD.sInstance);
        mPageAds.Add(AdType.VunglePage, _DDVunglePageAD.sInstance);
        
        mRewardAds.Add(AdType.AppLovinVideo, _DDAppLovinVideoAD.sInstance);
        mPageAds.Add(AdType.AppLovinPage, _DDAppLovinPageAD.sInstance);


	}

    
    public override void BannerAdShow(bool aBottom = true)
    {
        if (!mIsInited) return;
		if (mAdBanner == null)
			return;
        // IsNoAd blocks showing, but BannerAdDestroy below still runs, so an existing banner can
        // be removed.
        if (DDAd.sInstance.IsNoAd())
        {
            return;
        }
		mAdBanner.BannerAdShow (aBottom);
	}

    public override void BannerAdDestroy()
    {
        if (!mIsInited) return;
        if (mAdBanner == null)
			return;
		mAdBanner.BannerAdDestroy ();
	}
    #endregion PUBLIC FUNCTIONS



    /// <summary>
    /// Caches the self ad as the first reward candidate when FirstIsAdReady is true. It returns
    /// true at once if one is already cached.
    /// </summary>
    bool __PickFirstSelfAd()
    {
        if(mFirstSelfAd!=null)
        {
            return true;
        }
        if (mSelfAd != null && mSelfAd.FirstIsAdReady())
        {
            mFirstSelfAd = mSelfAd;
            return true;
        }
        return false;
    }
    bool __PickAdVideo()
    {
        if (!mIsInited) return false;

        if (mCurrentVideoAd != null)
        {
            return true;
        }
        IDDAdReward tAdReward = null;
        List<AdType> tAdTypes = new List<AdType>();
        tAdTypes.Add(AdType.AdmobVideo);
        tAdTypes.Add(AdType.UnityVideo);
        tAdTypes.Add(AdType.VungleVideo);
        tAdTypes.Add(AdType.AppLovinVideo);
        
        
        // Tries the networks in random order without repeats. Range with ints excludes the upper
        // bound, so with 4 left the index is 0 to 3. The first provider that reports ready is
        // cached and wins.
        while (tAdTypes.Count > 0)
        {
            int tRandomIndex = UnityEngine.Random.Range(0,tAdTypes.Count);
            AdType tAdType = tAdTypes[tRandomIndex];
            tAdTypes.RemoveAt(tRandomIndex);
            if (mRewardAds.TryGetValue(tAdType, out tAdReward) && tAdReward.RewardAdIsReady())
            {
                mCurrentVideoAd = tAdReward;
                return true;
            }
        }
        return false;
    }
    bool __PickAdPage()
    {
        if (!mIsInited) return false;
        if (mCurrentPageAd != null)
        {
            return true;
        }

        IDDAdPage tAdPage = null;
        List<AdType> tAdTypes = new List<AdType>();
        tAdTypes.Add(AdType.AdmobPage);
        tAdTypes.Add(AdType.UnityPage);
        tAdTypes.Add(AdType.VunglePage);
        tAdTypes.Add(AdType.AppLovinPage);
        

        while (tAdTypes.Count > 0)
        {
			int tRandomIndex = UnityEngine.Random.Range(0,tAdTypes.Count);
			AdType tAdType = tAdTypes[tRandomIndex];
            tAdTypes.RemoveAt(tRandomIndex);
            if (mPageAds.TryGetValue(tAdType, out tAdPage)&&tAdPage.PageAdIsReady())
            {
                mCurrentPageAd = tAdPage;
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// Selects by the self ad's RewardAdIsReady, although PageAdIsReady later reports the cached
    /// object's PageAdIsReady.
    /// </summary>
    bool __PickLastSelfAd()
    {
        if (mLastSelfAd != null)
        {
            return true;
        }
        if(mSelfAd!=null&&mSelfAd.RewardAdIsReady())
        {
            mLastSelfAd = mSelfAd;
            return true;
        }
        return false;
    }

    public static void DebugLog(string msg = "")
    {
    }

    /// <summary>
    /// Priority: a cached page ad, then a cached self ad. Otherwise the self ad gets a percentage
    /// chance first, then a random ready network, then the self ad as fallback. Whatever is picked
    /// stays cached for PageAdShow.
    /// </summary>
    public override bool PageAdIsReady()
    {
        if (!mIsInited)
        {
            DebugLog();
            return false;
        }
        if (PageAdIsShowing()|| RewardAdIsShowing())
        {
            DebugLog();
            return false;
        }
        if(mCurrentPageAd!=null)
        {
            DebugLog();
            return mCurrentPageAd.PageAdIsReady();
        }
        if(mLastSelfAd!=null)
        {
            DebugLog();
            return mLastSelfAd.PageAdIsReady();
        }
        // Range(0,101) yields 0 to 100. With SelfAdPercent 20, the values 0 to 20 (21 of 101) try
        // the self ad before the networks.
        int tPercentRandom = UnityEngine.Random.Range(0, 101);
        if (tPercentRandom<=_DDSelfAD.sIntance.SelfAdPercent)
        {
            __PickLastSelfAd();
            if (mLastSelfAd != null)
            {
                DebugLog();
                return mLastSelfAd.PageAdIsReady();
            }
        }

     
        __PickAdPage();
        if (mCurrentPageAd != null)
        {
            DebugLog();
            return mCurrentPageAd.PageAdIsReady();
        }        
       
        __PickLastSelfAd();
        if (mLastSelfAd != null)
        {
            DebugLog();
            return mLastSelfAd.PageAdIsReady();
        }
        return false;
    }
    /// <summary>
    /// Same scheme as PageAdIsReady, but a ready first self ad ranks above every cached slot.
    /// Networks are tried video first, then page. The check order here matches the show order in
    /// RewardAdShow.
    /// </summary>
    public override bool RewardAdIsReady()
    {
        if (!mIsInited)
        {
            DebugLog();
            return false;
        }
        if (PageAdIsShowing() || RewardAdIsShowing())
        {
            DebugLog();
            return false;
        }
        if(mFirstSelfAd!=null&&mFirstSelfAd.FirstIsAdReady())
        {
            DebugLog();
            return mFirstSelfAd.FirstIsAdReady();
        }
        if (mCurrentVideoAd != null)
        {
            DebugLog();
            return mCurrentVideoAd.RewardAdIsReady();
        }
        if (mCurrentPageAd != null)
        {
            DebugLog();
            return mCurrentPageAd.PageAdIsReady();
        }
        if (mLastSelfAd != null)
        {
            DebugLog();
            return mLastSelfAd.RewardAdIsReady();
        }
        // The pick is cached even if it is not ready, but it then fails the check above and the
        // later steps still run.
        __PickFirstSelfAd();
        if (mFirstSelfAd != null && mFirstSelfAd.FirstIsAdReady())
        {
            DebugLog();
            return true;
        }
        int tPercentRandom = UnityEngine.Random.Range(0, 101);
        if (tPercentRandom <= _DDSelfAD.sIntance.SelfAdPercent)
        {
            __PickLastSelfAd();
            if (mLastSelfAd != null)
            {
                DebugLog();
                return mLastSelfAd.RewardAdIsReady();
            }
        }

        __PickAdVideo();
        if (mCurrentVideoAd != null)
        {
            DebugLog();
            return mCurrentVideoAd.RewardAdIsReady();
        }
        
        __PickAdPage();
        if (mCurrentPageAd != null)
        {
            DebugLog();
            return mCurrentPageAd.PageAdIsReady();
        }        
        
        __PickLastSelfAd();
        if (mLastSelfAd != null)
        {
            DebugLog();
            return mLastSelfAd.RewardAdIsReady();
        }
        return false;
    }

    /// <summary>
    /// Both kinds share one answer, so showing either ad type blocks the other.
    /// </summary>
    public override bool PageAdIsShowing()
    {
        DebugLog();
        return this.RewardAdIsShowing();
    }



    /// <summary>
    /// Returns the state of the first non-null cached slot only. For example, with a cached but
    /// idle video ad it returns false without checking mLastSelfAd or mCurrentPageAd.
    /// </summary>
    public override bool RewardAdIsShowing()
    {
        DebugLog();
        if (!mIsInited)
        {
            return false;
        }
        DebugLog();
        if (mFirstSelfAd != null)
        {
            return mFirstSelfAd.RewardAdIsShowing();
        }
        DebugLog();
        if (mCurrentVideoAd != null)
        {
            return mCurrentVideoAd.RewardAdIsShowing();
        }
        DebugLog();
        if (mLastSelfAd!=null)
        {
            return mLastSelfAd.RewardAdIsShowing();
        }
        DebugLog();
        if (mCurrentPageAd != null)
        {
            return mCurrentPageAd.PageAdIsShowing();
        }
        DebugLog();
        if(mSelfAd.PageAdIsShowing())
        {
            return true;
        }
        DebugLog();

        return false;
    }
    /// <summary>
    /// Runs only from PageAdShow. With no stored version the counter goes 4→3→2→1→0, and the fourth
    /// call returns true. With a stored older version it drops by 2 per call, so the second call
    /// returns true. Either result clears __needRatePlayerPrefsCheck, so it fires at most once per
    /// session.
    /// </summary>
    bool __IsNeedRate()
    {
        if (!__needRatePlayerPrefsCheck)//没有再检查过，之间跳出了
        {
            return false;
        }
        // This version was already prompted: zero the counter so __NeedPageAdForFirstRun allows
        // page ads, and stop checking.
        if (PlayerPrefs.HasKey("DDAdMobile_LastRate_Version")
                    && PlayerPrefs.GetString("DDAdMobile_LastRate_Version") == Application.version
                    && PlayerPrefs.HasKey("DDAdMobile_NeedRate")
                    && PlayerPrefs.GetInt("DDAdMobile_NeedRate") == 1)
        {
            __lastCheckNeedRateTime = 0;

            __needRatePlayerPrefsCheck=false;
            return false;
        }


        if (__lastCheckNeedRateTime > 0)
        {
            if (PlayerPrefs.HasKey("DDAdMobile_LastRate_Version")
                && PlayerPrefs.GetString("DDAdMobile_LastRate_Version") != Application.version)
            {
                __lastCheckNeedRateTime--;
            }
            if (__lastCheckNeedRateTime > 0)
            {
                __lastCheckNeedRateTime--;
            }
        }
        if(__lastCheckNeedRateTime <= 0)
        {
            if (!PlayerPrefs.HasKey("DDAdMobile_LastRate_Version")
                    || PlayerPrefs.GetString("DDAdMobile_LastRate_Version")!= Application.version
                    || !PlayerPrefs.HasKey("DDAdMobile_NeedRate")
                    || PlayerPrefs.GetInt("DDAdMobile_NeedRate") != 1)
            {
                __needRatePlayerPrefsCheck=false;
                return true;
            }
            // Reached only when the stored keys say this version was already prompted. Checking
            // stops without a prompt.
            __needRatePlayerPrefsCheck = false;
        }  
        
        return false;
    }
    /// <summary>
    /// Page ads are suppressed until the rate countdown hits zero or this version is marked rated.
    /// Once true, the flag is latched for the session.
    /// </summary>
    bool __NeedPageAdForFirstRun()
    {
        if (__myNeedPageAd)
        {
            return true;
        }
        if(PlayerPrefs.HasKey("DDAdMobile_LastRate_Version")
            && PlayerPrefs.GetString("DDAdMobile_LastRate_Version")== Application.version
            && PlayerPrefs.HasKey("DDAdMobile_NeedRate")
            && PlayerPrefs.GetInt ("DDAdMobile_NeedRate") ==1 )
        {
            __myNeedPageAd = true;
        }
        else
        {
            __myNeedPageAd = __lastCheckNeedRateTime == 0;
        }
        return  __myNeedPageAd;
    }
    /// <summary>
    /// Records that this app version was prompted. The next session's __IsNeedRate sees this and
    /// skips the prompt.
    /// </summary>
    void __SaveNeedRate()
    {
        PlayerPrefs.SetInt("DDAdMobile_NeedRate", 1);
        PlayerPrefs.SetString("DDAdMobile_LastRate_Version", Application.version);
        GamePref.sInstance.Save();
    }
    public override void PageAdShow(Action<bool> aBonusAction=null)
    {
        DebugLog();

        // The rate prompt takes the place of this page ad, and the caller is told false.
        if (__IsNeedRate())
        {
            __SaveNeedRate();
            DDReview.myReviewByEmailOrStore();
            if (aBonusAction != null)
            {
                aBonusAction(false);
            }
            return;
        }
        
        
        DebugLog();
        if (DDAd.sInstance.IsNoAd())
        {
            if (aBonusAction != null)
            {
                aBonusAction(false);
            }
            return;
        }
        if (!__NeedPageAdForFirstRun())
        {
            if (aBonusAction != null)
            {
                aBonusAction(false);
            }
            return;
        }
        // Runs before the debounce and readiness checks and stamps the cooldown when it passes. A
        // request that fails a later check still restarts the 30 seconds.
        if (!__PageAdCanShowForce30Second(false))
        {
            if (aBonusAction != null)
            {
                aBonusAction(false);
            }
            return;
        }
        DebugLog();
        // One-second debounce shared with RewardAdShow through mLastClickShowRewardAd.
        float tNow = Time.realtimeSinceStartup;
		if (tNow - mLastClickShowRewardAd > 1) {
			mLastClickShowRewardAd = tNow;
		} else {//连续点击不应该，直接跳出
			if (aBonusAction != null) {
                aBonusAction(false);
            }
			return;
		}
        DebugLog();        
        if (!mIsInited)
        {
            DDMsg.msgBox("Ad Not Init");
            DebugLog();
            if (aBonusAction != null)
            {
                aBonusAction(false);
            }
            return;
        }
        
        if (PageAdIsShowing())
        {
            DebugLog();
            if (aBonusAction != null)
            {
                aBonusAction(false);
            }
            return;
        }
        
      
        
        DebugLog();
        if(!PageAdIsReady())
        {
            if (aBonusAction != null)
            {
                aBonusAction(false);
            }
            return;
        }
        
        DebugLog();       
        DDHourGlass.ShowHourGlass();
        // Captures the scale before freezing. The restore skips a captured 0, so a game that was
        // already paused stays paused.
        float lastTimeScale = Time.timeScale;
        Action<bool> callBonusAction=(bool aIsSuccess) => {                      
            DDHourGlass.HideHourGlass();
            if (lastTimeScale != 0)
            {
                Time.timeScale = lastTimeScale;
            }
            if (aBonusAction != null)
            {
                aBonusAction(aIsSuccess);
            }
        };
        Time.timeScale = 0;
        
        DebugLog();
         // Shows whichever slot PageAdIsReady just cached. The callback clears that slot so the
         // next check picks again, and it restarts the cooldown before handing back the result.
         if(mCurrentPageAd!=null)
        {
            Action<bool> tCheckAction = (bool aSuccess)=> {
                mCurrentPageAd = null;
                this.__UpdatePageAdShowTime();

                callBonusAction(aSuccess);                
            };
            mCurrentPageAd.PageAdShow(tCheckAction);
            return;
        }
        
        DebugLog();
        if(mLastSelfAd!=null)
        {
            Action<bool> tCheckAction = (bool aSuccess) => {
                mLastSelfAd = null;
                this.__UpdatePageAdShowTime();

                callBonusAction(aSuccess);
            };
            mLastSelfAd.PageAdShow(tCheckAction);
            return;
        }
        DebugLog();
        // No cached slot, so the hourglass is hidden and time restored right away.
        callBonusAction(false);
    }
	/// <summary>
	/// Unlike PageAdShow, it has no rate, IsNoAd, first-run or cooldown gates, and it shows a
	/// message box when it rejects a request for not being initialised, already showing or not
	/// ready.
	/// </summary>
	public override void RewardAdShow(Action<bool> aBonusAction=null)
	{        
        DebugLog();
        
        float tNow = Time.realtimeSinceStartup;
		if (tNow - mLastClickShowRewardAd > 1) {
			mLastClickShowRewardAd = tNow;
		} else {//连续点击不应该，直接跳出
			if (aBonusAction != null) {
                aBonusAction(false);
            }
			return;
		}        
        
        DebugLog();
        
        if (!mIsInited)
        {
            DDMsg.msgBox("Ad Not Inited");
            if (aBonusAction != null)
            {
                aBonusAction(false);
            }
            return;
        }
        
        DebugLog();
        if (RewardAdIsShowing())
        {
            DDMsg.msgBox("Ad Aleady Showing");
            if (aBonusAction != null)
            {
                aBonusAction(false);
            }
            return;
        }        
        
        DebugLog();
        if (!RewardAdIsReady())
        {
            DDMsg.msgBox("No Ad Fill");
			if (aBonusAction != null) {
                aBonusAction(false);
            }
			return;
		}
        
        DebugLog();
        
        DDHourGlass.ShowHourGlass();
        float lastTimeScale = Time.timeScale;
        // Restores time and hides the hourglass once the ad finishes. The order of the branches
        // below matches the priority in RewardAdIsReady.
        Action<bool> callBonusAction=(bool aIsSuccess) => {
            DDHourGlass.HideHourGlass();
            if (lastTimeScale != 0)
            {
                Time.timeScale = lastTimeScale;
            }
            if (aBonusAction != null)
            {
                aBonusAction(true);
            }
        };
        Time.timeScale = 0;
        
        DebugLog();
        if (mFirstSelfAd!=null&&mFirstSelfAd.FirstIsAdReady())
        {
            Action<bool> tFirstSelfAction = (bool aSuccess) => {
                mFirstSelfAd = null;
                __UpdatePageAdShowTime();
                callBonusAction(true);
            };
            // Set before each self ad shown as a reward here.
            SelfAdTemplateAI.sIsForPage = false;
            mFirstSelfAd.RewardAdShow(tFirstSelfAction);
            return;
        }
        DebugLog();
        
        if (mCurrentVideoAd != null)
        {
            Action<bool> tCheckAction = (bool aSuccess) => {
                mCurrentVideoAd = null;
                __UpdatePageAdShowTime();

                callBonusAction(true);
            };
            mCurrentVideoAd.RewardAdShow(tCheckAction);
            return;
        }
        DebugLog();
        // Falls back to a page ad when no video was available, as RewardAdIsReady allows.
        if(mCurrentPageAd!=null)
        {
            Action<bool> tCheckAction = (bool aSuccess)=> {
                mCurrentPageAd = null;
                __UpdatePageAdShowTime();

                callBonusAction(true);                
            };
            mCurrentPageAd.PageAdShow(tCheckAction);
            return;
        }        
        DebugLog();
        if(mLastSelfAd!=null)
        {
            Action<bool> tCheckAction = (bool aSuccess) => {
                mLastSelfAd = null;
                __UpdatePageAdShowTime();

                callBonusAction(true);
            };
            SelfAdTemplateAI.sIsForPage = false;
            mLastSelfAd.RewardAdShow(tCheckAction);
            return;
        }
        DebugLog();
        callBonusAction(false);
	}   




    /// <summary>
    /// Shared by both show methods. A page request within one second of a reward request, or the
    /// reverse, is rejected.
    /// </summary>
    float mLastClickShowRewardAd = 0;


    float mLastShowAdTime = 0f;
    /// <summary>
    /// Passes when at least 30 seconds have passed since the last ad (4 for self ads) and then
    /// stamps the time. mLastShowAdTime starts at 0, so at 10 s after launch the delta is 10 and
    /// the check fails. Abs makes a negative delta count by its size.
    /// </summary>
    bool __PageAdCanShowForce30Second(bool forSelfAd)
    {
        float tDeltaTime = Time.realtimeSinceStartup- mLastShowAdTime;//deltaTime在刚启动的几帧会暴增
        if (Mathf.Abs(tDeltaTime)<(forSelfAd?4:30))
        {
            return false;
        }        
        mLastShowAdTime = Time.realtimeSinceStartup;
        return true;
    }
    /// <summary>
    /// Called from every show callback, so the cooldown runs from when an ad finished.
    /// </summary>
    public void __UpdatePageAdShowTime()
    {
        mLastShowAdTime = Time.realtimeSinceStartup;
    }
    bool msgBoxSpeedUpAd = false;


    float mLastResumeTime = 0f;
    /// <summary>
    /// Wall-clock time of the last resume report. It starts at field initialisation, so the first
    /// report needs a clock move of more than 5 minutes since launch.
    /// </summary>
    System.DateTime mLastResumeUp = DDDateTool.Now;

    bool mSkipNextSelfAd = false;
    /// <summary>
    /// Makes the next resume skip the automatic self ad. The flag is cleared on that resume.
    /// </summary>
    internal void mySkipNextBGSelfAd()
    {
        mSkipNextSelfAd = true;
    }
	public void OnApplicationPause(bool pause){
        if (!mIsInited) return;

        if (!pause)
        {
            System.DateTime tNewEnterTime = DDDateTool.Now;
            TimeSpan tTimeSpan = tNewEnterTime - mLastResumeUp;
            // Reports only when the wall clock moved more than 5 minutes either way since the last
            // report. tOfflineSeconds is real time since the previous report, and the response is
            // ignored.
            if (tTimeSpan.TotalSeconds < -5 * 60 || tTimeSpan.TotalSeconds > 5 * 60)
            {
                mLastResumeUp = tNewEnterTime;
                float tOfflineSeconds = Time.realtimeSinceStartup - mLastResumeTime;
                mLastResumeTime = Time.realtimeSinceStartup;
                string tResumeUrl = mSelfAd.php_resume_url + "?" + _DDUploadInfo.GetResumeUrlParams(tOfflineSeconds);
                DDWWW.StartWWW(tResumeUrl
                       , delegate (WWW www, object aUserData)
                       {

                       }
                       , null
                       );
            }
        }
        

        if (!pause) {
			
			// Consumed here, after the resume report, so only the self ad is skipped.
			if (mSkipNextSelfAd)
			{
				mSkipNextSelfAd = false;
				return;
			}
			
            if (PageAdIsShowing() || RewardAdIsShowing() || mSelfAd.PageAdIsShowing()) {
				return;
			}
			
			// Uses the 4-second self-ad cooldown, which is stamped here and again when the ad
			// closes. Time is frozen while the ad shows and restored in its callback unless it was
			// already 0.
			if (mSelfAd.PageAdIsReady()&&__PageAdCanShowForce30Second(true)) {
                float tLastTimeScale = Time.timeScale;

                Time.timeScale = 0;
				mSelfAd.PageAdShow (delegate(bool SuccessException) {
                    this.__UpdatePageAdShowTime();
                    if (tLastTimeScale!=0)
                    {
                        Time.timeScale = tLastTimeScale;
                    }
				});

			} 
		}
	}
}
}
