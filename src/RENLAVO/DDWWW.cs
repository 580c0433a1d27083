using System;
using System.Collections;
using UnityEngine;

namespace RENLAVO
{
    /// <summary>
    /// Downloads with WWW on a host object that survives scene loads, and calls back with the
    /// finished WWW (check www.error) and the caller's data.
    /// </summary>
    public class DDWWW : MonoBehaviour
    {
        private static DDWWW _sInstance = null;

        static DDWWW sInstance
        {
            get
            {
                if (_sInstance == null)
                {
                    GameObject tObject = new GameObject();
                    tObject.name = "DDWWW";
                    DontDestroyOnLoad(tObject);
                    _sInstance = tObject.AddComponent<DDWWW>();
                }
                return _sInstance;
            }
        }

        public static void StartWWW(string aUrl, Action<WWW, object> aCallback, object aUserData)
        {
            sInstance.StartCoroutine(sInstance.myDownload(aUrl, aCallback, aUserData));
        }

        IEnumerator myDownload(string aUrl, Action<WWW, object> aCallback, object aUserData)
        {
            WWW tWWW = new WWW(aUrl);
            yield return tWWW;
            if (aCallback != null)
            {
                aCallback(tWWW, aUserData);
            }
        }
    }
}
