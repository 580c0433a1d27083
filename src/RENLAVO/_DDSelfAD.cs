/*
 * Serves house ads for both rewarded and page ad requests. A list of ad entries comes from an ini
 * on the server, their jpg images are downloaded into the save directory, and SelfAdTemplateAI
 * shows them full-screen. The constructor loads the saved list and starts the ini download. A good
 * ini replaces the list, keeps the caching flag of entries whose sha1 is unchanged, saves it, and
 * starts a chain that fetches one uncached image at a time. mDownloadBatching stamps each chain so
 * delayed retries from an older chain stop themselves. RewardAdIsReady picks a cached entry
 * round-robin, and RewardAdShow shows it.
 */
using UnityEngine;
using System.Collections.Generic;

namespace RENLAVO
{
    public class _DDSelfAD : IDDAdReward, IDDAdPage
    {
        public static string CONST_SELF_PERCENT_KEY = "self_percent";
        public static string CONST_COUNT_KEY = "count";

        static _DDSelfAD _sIntance;
        string ad_ini_url = "http://ads.example/adv2/adv2_android_ini.php";
        public string php_resume_url = "http://ads.example/php/resume.php";

        /// <summary>
        /// Entries are ordered by sorted_order and shuffled within each order; the whole list is
        /// replaced when a new ini arrives.
        /// </summary>
        List<AdV2Caching> mAdIDSList = new List<AdV2Caching>();
        /// <summary>
        /// Read from the self_percent key of the local or downloaded ini and only exposed through
        /// SelfAdPercent.
        /// </summary>
        float mSelfAdPercent;

        /// <summary>
        /// Index in mAdIDSList of the entry RewardAdIsReady last picked; -1 means none, so the next
        /// scan starts at index 0.
        /// </summary>
        int mLastPickIndex = -1;

        /// <summary>
        /// Set once RewardAdIsReady has picked an entry; it stays true until RewardAdShow uses that
        /// entry or a new list arrives.
        /// </summary>
        bool mIsAdReady;
        bool mIsShowing;

        /// <summary>
        /// At most one ini or jpg request runs at a time; each flag is cleared when its callback
        /// runs.
        /// </summary>
        bool mIniDownloading;
        bool mJpgDownloading;
        /// <summary>
        /// Generation of the download chain. Each start passes the current value along, and any
        /// callback or delayed retry carrying an older value returns at once.
        /// </summary>
        int mDownloadBatching = 1;
        /// <summary>
        /// Passed to DDDelay.DelayCall before a failed request is retried. mRetryTimes is shared by
        /// ini and jpg failures and is only reset by RestartIniWWW.
        /// </summary>
        int mRetryDelay = 10;
        int mRetryTimes = 20;

        /// <summary>
        /// Counts down by one on each show; FirstIsAdReady reports ready only while this is above
        /// zero.
        /// </summary>
        public int mFirstShow = 1;
        /// <summary>
        /// Time of the last ini restart, used by CheckNeedRestartDownloadIni; it starts at
        /// construction time.
        /// </summary>
        System.DateTime mLastShowDateTime = DDDateTool.Now;

        /// <summary>
        /// The generation goes from 1 to 2 before the first download, so the call below passes the
        /// generation check in StartIniWWW.
        /// </summary>
        _DDSelfAD()
        {
            mDownloadBatching++;
            mAdIDSList = LoadLocalAdCaching(out mSelfAdPercent);
            StartIniWWW(mDownloadBatching);
        }

        public float SelfAdPercent
        {
            get { return mSelfAdPercent; }
        }

        /// <summary>
        /// One ad entry as stored in an item_ section of the ini. caching marks a jpg that passed
        /// the sha1 check and was saved; downloading marks the entry the jpg chain last requested.
        /// </summary>
        public class AdV2Caching
        {
            public int sorted_order;
            public string numid = string.Empty;
            public bool caching;
            public string sha1 = string.Empty;
            public string android_url = string.Empty;
            public string iphone_url = string.Empty;
            public bool downloading;

            public AdV2Caching()
            {
            }

            /// <summary>
            /// LoadAdCachingFromIni and SaveAdCaching both pass the 0-based list index, so sections
            /// start at item_0. downloading is reset because it is never stored.
            /// </summary>
            public void FromIni(DDIni ini, int indexFrom1)
            {
                string sectionKey = "item_" + indexFrom1;

                sorted_order = ini.GetInt(sectionKey, "sorted_order", 0);
                numid = ini.GetStringWithSection(sectionKey, "numid", string.Empty);
                caching = ini.GetBool(sectionKey, "caching", false);
                sha1 = ini.GetStringWithSection(sectionKey, "sha1", string.Empty);
                android_url = ini.GetStringWithSection(sectionKey, "android_url", "https://www.google.com");
                iphone_url = ini.GetStringWithSection(sectionKey, "iphone_url", "https://www.apple.com");
                downloading = false;
            }

            /// <summary>
            /// downloading is not written, so entries loaded back always start with it false.
            /// </summary>
            public void ToIni(DDIni ini, int indexFrom1)
            {
                string sectionKey = "item_" + indexFrom1;

                ini.SetValue(sectionKey, "sorted_order", sorted_order);
                ini.SetValue(sectionKey, "numid", numid);
                ini.SetValue(sectionKey, "caching", caching);
                ini.SetValue(sectionKey, "sha1", sha1);
                ini.SetValue(sectionKey, "android_url", android_url);
                ini.SetValue(sectionKey, "iphone_url", iphone_url);
            }

            public override string ToString()
            {
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                sb.Append("AdV2Caching{");
                sb.Append("sorted_order=").Append(sorted_order);
                sb.Append(",numid=").Append(numid);
                sb.Append(",caching=").Append(caching);
                sb.Append(",sha1=").Append(sha1);
                sb.Append(",android_url=").Append(android_url);
                sb.Append(",iphone_url=").Append(iphone_url);
                sb.Append("}");
                return sb.ToString();
            }
        }

        /// <summary>
        /// Writes the percent, the count and each entry as item_0, item_1 and so on; it runs after
        /// a new list arrives and after each verified jpg.
        /// </summary>
        private void SaveAdCaching()
        {
            DDIni ddIni = new DDIni();
            ddIni.SetValue(CONST_SELF_PERCENT_KEY, mSelfAdPercent);
            ddIni.SetValue(CONST_COUNT_KEY, mAdIDSList.Count);
            for( int i = 0; i < mAdIDSList.Count; i++ )
            {
                mAdIDSList[i].ToIni(ddIni, i);
            }
            ddIni.WriteToSaveDir("AdV2CachingANDROID.ini");
        }
        /// <summary>
        /// Reads the file written by SaveAdCaching. If the count key is absent, the count is read
        /// as 0 and the list is empty.
        /// </summary>
        private List<AdV2Caching> LoadLocalAdCaching(out float aSelfPercent)
        {
            DDIni ddIni = new DDIni();
            ddIni.OpenFromSaveDir("AdV2CachingANDROID.ini");
            aSelfPercent = ddIni.GetFloat(CONST_SELF_PERCENT_KEY, 0);
            return LoadAdCachingFromIni(ddIni);
        }
        /// <summary>
        /// Works in three steps: read count entries and drop any whose numid cannot be part of a
        /// file name; group the rest by sorted_order in ascending order; shuffle each group with
        /// Unity's random. Example: orders 2, 1, 2 give the order-1 entry first, then the two
        /// order-2 entries in random order. It also sets mSelfAdPercent from the same ini.
        /// </summary>
        private List<AdV2Caching> LoadAdCachingFromIni(DDIni ini)
        {
            List<AdV2Caching> adV2CachingList = new List<AdV2Caching>();
            int count = ini.GetInt(CONST_COUNT_KEY, 0);
            mSelfAdPercent = ini.GetFloat(CONST_SELF_PERCENT_KEY, 0);
            for( int i = 0; i < count; i++ )
            {
                AdV2Caching item = new AdV2Caching();
                item.FromIni(ini, i);
                // numid becomes part of the jpg file name in the save directory, so names with
                // separators or invalid characters are skipped.
                if( !IsFileNamePart(item.numid) )
                {
                    DDLog.Log("numid不是合法文件名", i, item.numid);
                    continue;
                }
                adV2CachingList.Add(item);
            }

            // 排序
            SortedDictionary<int, List<AdV2Caching>> sortedAdCachings = new SortedDictionary<int, List<AdV2Caching>>();
            foreach( AdV2Caching item in adV2CachingList )
            {
                if( !sortedAdCachings.ContainsKey(item.sorted_order) )
                {
                    List<AdV2Caching> itemSortedList = new List<AdV2Caching>();
                    sortedAdCachings.Add(item.sorted_order, itemSortedList);
                }

                sortedAdCachings[item.sorted_order].Add(item);
            }

            // 随机
            adV2CachingList.Clear();
            foreach( KeyValuePair<int, List<AdV2Caching>> kvp in sortedAdCachings )
            {
                List<AdV2Caching> randomList = kvp.Value;
                // Takes a random remaining entry each round, so each group comes out in a new
                // random order on every load.
                while( randomList.Count > 0 )
                {
                    int randomIndex = UnityEngine.Random.Range(0, randomList.Count);
                    adV2CachingList.Add(randomList[randomIndex]);
                    randomList.RemoveAt(randomIndex);
                }
            }

            return adV2CachingList;
        }
        /// <summary>
        /// True when name has no invalid file name character, slash, backslash or colon; null gives
        /// false.
        /// </summary>
        private static bool IsFileNamePart(string name)
        {
            if( name == null )
            {
                return false;
            }
            return name.IndexOfAny(System.IO.Path.GetInvalidFileNameChars()) < 0
                && name.IndexOfAny(new char[] { '/', '\\', ':' }) < 0;
        }
        /// <summary>
        /// Created on first access; creating it loads the saved list and starts the ini download.
        /// </summary>
        static public _DDSelfAD sIntance
        {
            get
            {
                if( _sIntance == null )
                {
                    _sIntance = new _DDSelfAD();
                }
                return _sIntance;
            }
        }

        /// <summary>
        /// The parameter is an object so this method can be the target of DDDelay.DelayCall; the
        /// boxed generation is compared by its string form.
        /// </summary>
        private void StartIniWWW(object aDownloadBatching)
        {
            if( aDownloadBatching.ToString() != mDownloadBatching.ToString() )
            {
                DDLog.Log(aDownloadBatching, mDownloadBatching);
                return;
            }

            // Requests never overlap; a call that finds one running is dropped.
            if( mIniDownloading || mJpgDownloading )
            {
                return;
            }
            mIniDownloading = true;

            // Device and app details from _DDUploadInfo are sent as the query string.
            string str = ad_ini_url + "?" + _DDUploadInfo.GetUploadUrlParams();
            DDWWW.StartWWW(str, delegate (WWW www, object param)
            {
                OnIniWWWDone(www, param);
            }, aDownloadBatching);
        }
        /// <summary>
        /// Starts a new generation with the full retry budget, which makes pending retries of the
        /// old chain stop. It does nothing while a request is in flight.
        /// </summary>
        private void RestartIniWWW()
        {
            if( mIniDownloading || mJpgDownloading )
            {
                return;
            }
            mRetryTimes = 20;
            mDownloadBatching++;
            StartIniWWW(mDownloadBatching);
        }
        private void OnIniWWWDone(WWW www, object aDownloadBatching)
        {
            mIniDownloading = false;
            if( !string.IsNullOrEmpty(www.error) )
            {
                UnityEngine.Debug.Log("OnIniWWWDone出错了, error" + www.error + ", url=" + www.url);
                // Retries the same generation after mRetryDelay until the shared mRetryTimes
                // budget runs out; after that the chain waits for RestartIniWWW.
                if( mRetryTimes > 0 )
                {
                    mRetryTimes--;
                    DDDelay.DelayCall(mRetryDelay, StartIniWWW, aDownloadBatching);
                }

                return;
            }

            string text = www.text;

            DDIni ddIni = new DDIni();
            ddIni.OpenFromString(text);

            mSelfAdPercent = ddIni.GetFloat(CONST_SELF_PERCENT_KEY, 0);
            List<AdV2Caching> newAdIDSList = LoadAdCachingFromIni(ddIni);
            // Carries over cached state: an entry stays cached only if its numid was cached before
            // and its sha1 is unchanged, ignoring case, so a changed sha1 forces a new download. A
            // numid not in the old list keeps the caching value read from the downloaded ini.
            foreach( AdV2Caching newItem in newAdIDSList )
            {
                foreach( AdV2Caching oldItem in mAdIDSList )
                {
                    if( newItem.numid == oldItem.numid )
                    {
                        if( oldItem.caching && newItem.sha1.Equals(oldItem.sha1, System.StringComparison.OrdinalIgnoreCase) )
                        {
                            newItem.caching = true;
                        }
                        else
                        {
                            newItem.caching = false;
                        }
                        break;
                    }
                }
            }
            mAdIDSList = newAdIDSList;
            // 新列表: 旧的选中下标不再有效, 重新选
            mLastPickIndex = -1;
            // An earlier pick may no longer exist, so readiness is decided again from the new
            // list.
            mIsAdReady = false;

            // The list is saved before the jpg chain starts, so the merged caching flags survive
            // an app restart.
            SaveAdCaching();

            StartJpgWWW(aDownloadBatching);
        }

        /// <summary>
        /// The same name is used on the server and in the save directory; for example, numid 12
        /// gives adv2_android_12.jpg.
        /// </summary>
        static public string GetJpgFileInSaveDir(string numid)
        {
            string jpg = null;

            jpg = "adv2_android_" + numid + ".jpg";

            return jpg;
        }

        /// <summary>
        /// Downloads one uncached jpg per call and continues through OnJpgWWWDone. It stops when
        /// the generation is stale, a jpg request is running, the list is empty or every entry is
        /// cached.
        /// </summary>
        private void StartJpgWWW(object aDownloadBatching)
        {
            if( aDownloadBatching.ToString() != mDownloadBatching.ToString() )
            {
                DDLog.Log(aDownloadBatching, mDownloadBatching);
                return;
            }

            if( mJpgDownloading )
            {
                return;
            }
            mJpgDownloading = true;

            if( mAdIDSList.Count == 0 )
            {
                // The flag is cleared on each early return so a later call can start.
                mJpgDownloading = false;
                return;
            }

            // 检查是否全部caching为true
            bool isNotAllCaching = false;
            for( int i = 0; i < mAdIDSList.Count; i++ )
            {
                if( !mAdIDSList[i].caching )
                {
                    isNotAllCaching = true;
                    break;
                }
            }
            if( !isNotAllCaching )
            {
                mJpgDownloading = false;
                return;
            }

            // 重置旧的downloading
            int resumeIndex = -1;
            // The entry still marked downloading is the one requested last, whether it succeeded
            // or failed. The search resumes just after it and wraps to 0 from the last index.
            for( int i = 0; i < mAdIDSList.Count; i++ )
            {
                if( mAdIDSList[i].downloading )
                {
                    mAdIDSList[i].downloading = false;
                    resumeIndex = i;
                    break;
                }
            }

            // 开始下载
            if( resumeIndex >= 0 )
            {
                if( resumeIndex == mAdIDSList.Count - 1 )
                {
                    resumeIndex = 0;
                }
                else
                {
                    resumeIndex = resumeIndex + 1;
                }
            }
            else
            {
                resumeIndex = 0;
            }

            // If the resume entry is cached, the code scans forward to the end, then from 0, for
            // the first uncached entry. Example: 4 entries, resume at 2, only entry 0 uncached;
            // entries 2 and 3 are cached, so the wrap scan finds 0.
            if( mAdIDSList[resumeIndex].caching )
            {
                int pendingIndex = -1;
                for( int i = resumeIndex; i < mAdIDSList.Count; i++ )
                {
                    if( !mAdIDSList[i].caching )
                    {
                        pendingIndex = i;
                        break;
                    }
                }

                if( pendingIndex < 0 )
                {
                    for( int i = 0; i < resumeIndex; i++ )
                    {
                        if( !mAdIDSList[i].caching )
                        {
                            pendingIndex = i;
                            break;
                        }
                    }
                }

                if( pendingIndex < 0 )
                {
                    mJpgDownloading = false;
                    return;
                }
                resumeIndex = pendingIndex;
            }

            mAdIDSList[resumeIndex].downloading = true;
            // The jpg sits beside the ini on the server: the ini URL is cut before its last adv2_
            // and the jpg name is appended.
            string str = ad_ini_url.Substring(0, ad_ini_url.LastIndexOf("adv2_") );
            str += GetJpgFileInSaveDir(mAdIDSList[resumeIndex].numid);
            DDWWW.StartWWW(str, delegate (WWW www, object obj)
            {
                OnJpgWWWDone(www, obj);
            }, aDownloadBatching);
        }
        private void OnJpgWWWDone(WWW www, object aDownloadBatching)
        {
            mJpgDownloading = false;
            // A failed request leaves its entry marked downloading, so the retry moves on to the
            // next entry and reaches this one again on a later pass.
            if( !string.IsNullOrEmpty(www.error) )
            {
                DDLog.Log(mRetryTimes, "OnJpgWWWDone出错了, error" + www.error + ", url=" + www.url);
                if( mRetryTimes > 0 )
                {
                    mRetryTimes--;
                    DDDelay.DelayCall(mRetryDelay, StartJpgWWW, aDownloadBatching);
                }
                return;
            }

            // Only the entry StartJpgWWW requested is marked. If a new list replaced it in the
            // meantime, none is found and this chain ends.
            int successIndex = -1;
            for( int i = 0; i < mAdIDSList.Count; i++ )
            {
                if( mAdIDSList[i].downloading )
                {
                    successIndex = i;
                    break;
                }
            }

            if( successIndex >= 0 )
            {
                byte[] successResponseBytes = www.bytes;
                string jpgSha1 = DDSha1.ComputeSha1LowerCase(successResponseBytes);

                // Bytes are written and marked cached only when their sha1 matches the ini value;
                // a mismatch leaves the entry uncached for a later pass.
                if( mAdIDSList[successIndex].sha1.Equals(jpgSha1, System.StringComparison.OrdinalIgnoreCase) )
                {
                    string jpg = GetJpgFileInSaveDir(mAdIDSList[successIndex].numid);
                    DDFile.writeToSavePath(jpg, successResponseBytes);

                    mAdIDSList[successIndex].caching = true;
                    SaveAdCaching();
                }
                else
                {
                    DDLog.Log("sha1校验不一致，服务器", successIndex, mAdIDSList[successIndex].numid, mAdIDSList[successIndex].sha1, "客户端", jpgSha1);
                }

                // Moves on to the next uncached entry after a delay of 1, whether or not the check
                // passed.
                DDDelay.DelayCall(1, StartJpgWWW, aDownloadBatching);
            }
        }
        /// <summary>
        /// True only while mFirstShow is above zero, no self ad is open and an entry can be picked.
        /// </summary>
        public bool FirstIsAdReady()
        {
            if( RewardAdIsShowing() )
            {
                return false;
            }

            if( mFirstShow > 0 )
            {
                return RewardAdIsReady();
            }

            return false;
        }

        /// <summary>
        /// Entries whose numid equals this app's number from DDIap are never picked.
        /// </summary>
        bool IsSameAppID(AdV2Caching aAdV2Caching)
        {
            return DDIap.sInstance.pGlobalAppNum.ToString() == aAdV2Caching.numid;
        }

        /// <summary>
        /// Page and rewarded requests share one pick and one showing state.
        /// </summary>
        public bool PageAdIsReady()
        {
            return RewardAdIsReady();
        }
        /// <summary>
        /// Round-robin pick: scans from just after the last pick to the end, then from 0 up to and
        /// including the last pick, and takes the first cached entry of another app. With -1 the
        /// first scan is empty and the second starts at 0. Example: 4 entries, last pick 1, entry 2
        /// uncached and entry 3 cached gives 3.
        /// </summary>
        public bool RewardAdIsReady()
        {
            if( mIsAdReady )
            {
                return mIsAdReady;
            }

            if( mIsShowing )
            {
                return false;
            }

            if( mAdIDSList.Count > 0 )
            {
                if( mLastPickIndex == -1 )
                {
                    mLastPickIndex = mAdIDSList.Count - 1;
                }

                for( int i = mLastPickIndex + 1; i < mAdIDSList.Count; i++ )
                {
                    if( mAdIDSList[i].caching && !IsSameAppID(mAdIDSList[i]) )
                    {
                        mLastPickIndex = i;
                        mIsAdReady = true;
                        return mIsAdReady;
                    }
                }

                for( int i = 0; i <= mLastPickIndex; i++ )
                {
                    if( mAdIDSList[i].caching && !IsSameAppID(mAdIDSList[i]) )
                    {
                        mLastPickIndex = i;
                        mIsAdReady = true;
                        return mIsAdReady;
                    }
                }
            }

            return mIsAdReady;
        }

        public bool PageAdIsShowing()
        {
            return RewardAdIsShowing();
        }
        public bool RewardAdIsShowing()
        {
            return mIsShowing;
        }

        public void PageAdShow(System.Action<bool> aBonusAction = null)
        {
            RewardAdShow(aBonusAction);
        }

        public void CheckNeedRestartDownloadIni(bool force)
        {
            System.DateTime dtNow = DDDateTool.Now;
            // Restarts when forced or when the clock has moved more than 21600 seconds (six hours)
            // in either direction since the last restart, so a clock set back also triggers it.
            if( force || (dtNow - mLastShowDateTime).TotalSeconds < -21600d || (dtNow - mLastShowDateTime).TotalSeconds > 21600d )
            {
                mLastShowDateTime = dtNow;
                RestartIniWWW();
            }
        }

        /// <summary>
        /// Shows the entry RewardAdIsReady picked, using its jpg from the save directory and its
        /// android_url as the click target.
        /// </summary>
        public void RewardAdShow(System.Action<bool> aBonusAction = null)
        {
            if( RewardAdIsShowing() )
            {
                return;
            }

            if( !RewardAdIsReady() )
            {
                return;
            }

            if( !mIsAdReady )
            {
                return;
            }

            // selfAd last pick is different app
            string jpg = GetJpgFileInSaveDir(mAdIDSList[mLastPickIndex].numid);
            string click_url = null;
            click_url = mAdIDSList[mLastPickIndex].android_url;

            // Runs when the ad closes: clears the showing state, passes the bonus result on,
            // records the page ad time and checks the six-hour refresh.
            System.Action<bool> selfAction = (bool aIsBonus) =>
            {
                mIsShowing = false;
                if( aBonusAction != null )
                {
                    aBonusAction(aIsBonus);
                }
                DDAdMobile.sInstance.__UpdatePageAdShowTime();

                CheckNeedRestartDownloadIni(false);
            };
            DDHourGlass.HideHourGlass();
            DDGAv4Init.sInstance.LogEvent("self_ad", "show", string.Empty, 0);
            SelfAdTemplateAI.Show(jpg, click_url, selfAction);

            mIsShowing = true;
            // Clearing this makes the next RewardAdIsReady pick the following entry.
            mIsAdReady = false;

            if( mFirstShow > 0 )
            {
                mFirstShow--;
            }
        }
    }
}
