using System;
using System.Collections.Generic;
using UnityEngine;

namespace RENLAVO
{
    /// <summary>
    /// Delayed calls on real time (ads set timeScale to 0), run by a host object that survives
    /// scene loads. A delay of 0 runs on the next frame. A keyed call replaces a pending call of
    /// the same key.
    /// </summary>
    public class DDDelay : MonoBehaviour
    {
        class DelayItem
        {
            public string mKey;
            public float mTime;
            public int mFrame;
            public Action mAction;
        }

        private static DDDelay _sInstance = null;

        private List<DelayItem> mItems = new List<DelayItem>();

        static DDDelay sInstance
        {
            get
            {
                if (_sInstance == null)
                {
                    GameObject tObject = new GameObject();
                    tObject.name = "DDDelay";
                    DontDestroyOnLoad(tObject);
                    _sInstance = tObject.AddComponent<DDDelay>();
                }
                return _sInstance;
            }
        }

        public static void DelayCall(float aSecond, Action aAction)
        {
            myAdd(null, aSecond, aAction);
        }

        public static void DelayCall<T>(float aSecond, Action<T> aAction, T aData)
        {
            myAdd(null, aSecond, () => aAction(aData));
        }

        public static void DelayCall(string aKey, float aSecond, Action aAction)
        {
            sInstance.mItems.RemoveAll(tItem => tItem.mKey == aKey);
            myAdd(aKey, aSecond, aAction);
        }

        /// <summary>
        /// True while a call of this key waits to run.
        /// </summary>
        public static bool DelayContains(string aKey)
        {
            return sInstance.mItems.Exists(tItem => tItem.mKey == aKey);
        }

        static void myAdd(string aKey, float aSecond, Action aAction)
        {
            DelayItem tItem = new DelayItem();
            tItem.mKey = aKey;
            tItem.mTime = Time.realtimeSinceStartup + aSecond;
            tItem.mFrame = Time.frameCount;
            tItem.mAction = aAction;
            sInstance.mItems.Add(tItem);
        }

        void Update()
        {
            float tNow = Time.realtimeSinceStartup;
            int tFrame = Time.frameCount;
            // Calls added by a running call wait for a later frame; a replaced call does not run.
            List<DelayItem> tDue = mItems.FindAll(tItem => tItem.mFrame < tFrame && tItem.mTime <= tNow);
            foreach (DelayItem tItem in tDue)
            {
                if (mItems.Remove(tItem))
                {
                    tItem.mAction();
                }
            }
        }
    }
}
