/*
 * Runs delayed actions as coroutines on a persistent singleton and times the wait with real time,
 * so Time.timeScale does not affect it. MTDelayCall does not start the coroutine itself; it queues
 * a start action in a static dictionary guarded by a lock. The next Update runs every queued
 * action and clears the queue, so coroutines start only from Update. The returned enumerator is
 * the handle MTKillDelayCall uses to drop a pending start or stop a running coroutine.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

namespace RENLAVO
{
    public class DDMTDelayCallManager : MonoBehaviour
    {

        private static DDMTDelayCallManager _sInstance = null;
        
        public static DDMTDelayCallManager sInstance
        {
            get
            {
                if (_sInstance)
                    return _sInstance;
                var innergo = new GameObject();
                innergo.name = "DDMTDelayCallManager";
                _sInstance = innergo.AddComponent<DDMTDelayCallManager>();
                GameObject.DontDestroyOnLoad(innergo);
                return _sInstance;
            }
        }


        public class MyRealTimeWaitForSeconds : IEnumerator
        {
            private float waitTime;
            /// <summary>
            /// Set when the object is constructed, so the wait counts from creation.
            /// </summary>
            private float lastTime = Time.realtimeSinceStartup;

            public MyRealTimeWaitForSeconds(float second)
            {
                this.waitTime = second;
            }

            public object Current
            {
                get
                {
                    return (Time.realtimeSinceStartup - lastTime);
                }
            }

            public bool MoveNext()
            {
                // Unity keeps stepping a yielded enumerator while MoveNext returns true; with
                // waitTime 2, it ends on the first frame at least 2 real seconds after creation.
                return ((Time.realtimeSinceStartup - lastTime) < waitTime);
            }

            public void Reset()
            {
                lastTime = Time.realtimeSinceStartup;
            }
        }
        
        
        private IEnumerator _dontcallthisDelayCall(float aDelayTime, System.Action aAction)
        {
            yield return new MyRealTimeWaitForSeconds(aDelayTime);
            aAction();
        }


        /// <summary>
        /// Keys are the coroutine enumerators, so each call gets its own entry.
        /// </summary>
        private static Dictionary<IEnumerator, System.Action> mExecuteOnMainThread = new Dictionary<IEnumerator, System.Action>();

        // Update is called once per frame
        void Update()
        {
            lock (mExecuteOnMainThread)
            {
                foreach (var pair in mExecuteOnMainThread)
                {
                    pair.Value();
                }
                mExecuteOnMainThread.Clear();
            }
        }


        
        public IEnumerator MTDelayCall(float aDelayTime, System.Action aAction)
        {            
            var e = _dontcallthisDelayCall(aDelayTime, aAction);

            lock (mExecuteOnMainThread)
            {
                mExecuteOnMainThread[e] = () =>
                {
                    this.StartCoroutine(e);
                };
            }
            
            return e;
            
        }

        public void MTKillDelayCall(IEnumerator e)
        {
            lock (mExecuteOnMainThread)
            {
                // Removing covers a call still waiting for Update; stopping covers one that has
                // already started.
                mExecuteOnMainThread.Remove(e);
                base.StopCoroutine(e);
            }
        }
        
    }
}
