/*
 * Finite state machine that keeps states in a dictionary by key and treats the most recently
 * entered one as current. SetNextState exits the old state, enters the new one and may run one
 * update at once. UpdateFsm then ticks the current state each call until it reports finished,
 * after which nothing runs until the next switch. A static switch counter lets both methods notice
 * when a state switched again from inside its own callbacks.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace RENLAVO
{
    public class DDFsm<STATE, FSM> : IDDFsm<STATE, FSM>
    where STATE : struct, System.IComparable
    where FSM : class, IDDFsm<STATE, FSM>
    {
        /// <summary>
        /// Static in a generic class, so one counter is shared by every instance with the same
        /// STATE and FSM type arguments.
        /// </summary>
        static int sStateSwitchCount状态变更计数 = 0;


        #region Fsm核心负责核心业务
       
        private bool mIsCurrentStateFinished;
        public bool pNeedDebug { get; set; }

        public void IsDebugBreak()
        {
            if (pNeedDebug)
            {
                bool needDebug = pNeedDebug;
            }
        }

        /// <summary>
        /// Recent history of entered states, at most 20; the last entry is the current state, so
        /// dropping the oldest never changes it.
        /// </summary>
        private Queue<DDState<STATE, FSM>> mStateQueue状态执行队列 = new Queue<DDState<STATE, FSM>>();

        public virtual DDState<STATE, FSM> pCurrentState
        {
            get
            {
                return mStateQueue状态执行队列.LastOrDefault();
            }
        }


        public STATE pKey
        {
            get
            {
                // Requires a current state; before the first switch pCurrentState is null.
                return pCurrentState.pStateKey;
            }
            set
            {
                this.SetNextState(value);
            }
        }


        private Dictionary<STATE, DDState<STATE, FSM>> mStates = new Dictionary<STATE, DDState<STATE, FSM>>();

        public virtual DDState<STATE, FSM> GetState(STATE aState)
        {
            if (mStates.ContainsKey(aState))
            {
                return mStates[aState];
            }
            else
            {
                return null;
            }
        }

        STATE mDefaultKey = default(STATE);
        public virtual STATE pDefaultKey
        {
            get
            {
                return this.mDefaultKey;
            }
            set
            {
                this.mDefaultKey = value;
                if (pCurrentState == null)
                {
                    this.SetNextState(value);
                }
            }
        }

        public virtual void SetNextState(STATE aKey, params object[] aData)
        {
            // Keys never added are ignored without any message.
            if (mStates.ContainsKey(aKey))
            {
                sStateSwitchCount状态变更计数++;
                int nowSwitchCount = sStateSwitchCount状态变更计数;

                mIsCurrentStateFinished = false;

                var next = mStates[aKey];
                var revious = pCurrentState;

                if (mStateQueue状态执行队列.Count >= 20)
                {
                    mStateQueue状态执行队列.Dequeue();
                }
                // Enqueued before ExitState runs, so inside ExitState the current state is already
                // the next one.
                mStateQueue状态执行队列.Enqueue(next);

                if (revious != null)
                {
                    revious.ExitState(next);
                }
                if (this.pNeedDebug)
                {
                    Debug.LogWarning(this + "切换状态, 从 " + (revious == null ? "null" : revious.pStateKey.ToString()) + " 进入 【" + next.pStateKey + "】");
                }

                next.pStateFrameCount = 0;
                next.pStateTime = 0;
                var finish = next.EnterState(revious, aData);
                // If EnterState itself switched state, the counter has moved on and the inner
                // switch's finished flag is kept instead of being overwritten by this older
                // result.
                if (nowSwitchCount == sStateSwitchCount状态变更计数)
                {
                    mIsCurrentStateFinished = finish;
                }
                if (finish == false)
                {
                    // A state that is not finished on entry gets its first update in the same
                    // call, before any UpdateFsm.
                    finish = next.UpdateState();
                    if (nowSwitchCount == sStateSwitchCount状态变更计数)
                    {
                        mIsCurrentStateFinished = finish;
                    }
                }
            }
        }


        public virtual void AddState(DDState<STATE, FSM> aState)
        {
            if (this is FSM)
            {
                // When this object is itself of type FSM, states point at it; a wrapper such as
                // DDMonoBehaviourFsm is not, and sets __pRealFsm so states point at the wrapper.
                aState.pParentFsm = this as FSM;
            }
            else
            {
                aState.pParentFsm = this.__pRealFsm;
            }
            mStates[aState.pStateKey] = aState;
        }

        public virtual bool UpdateFsm()
        {
            if (mIsCurrentStateFinished) return true;

            var nt = pCurrentState;

            if (nt != null)
            {
                nt.pStateFrameCount ++;
                nt.pStateTime += Time.smoothDeltaTime;

                int nowSwitchCount = sStateSwitchCount状态变更计数;
                var r = nt.UpdateState();
                if (nowSwitchCount == sStateSwitchCount状态变更计数)
                {
                    mIsCurrentStateFinished = r;
                }
                return r;
            }
            else
            {
                return false;
            }
        }

        public FSM __pRealFsm { get; set; }

        public virtual void AddEmptyState(STATE aState)
        {
            AddState(new DDState<STATE, FSM>(aState));
        }

        #endregion
    }

}
