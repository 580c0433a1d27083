/*
 * Lets a MonoBehaviour act as a state machine. Every IDDFsm member forwards to an inner DDFsm,
 * whose states point back at this component. States advance only when UpdateFsm is called; the
 * component has no Update method of its own.
 */
using UnityEngine;

namespace RENLAVO
{
    public class DDMonoBehaviourFsm<STATE, MONOFSM> : MonoBehaviour, IDDFsm<STATE, MONOFSM>
    where STATE : struct, System.IComparable
    where MONOFSM : MonoBehaviour, IDDFsm<STATE, MONOFSM>
    {

        private DDFsm<STATE, MONOFSM> mFsm = new DDFsm<STATE, MONOFSM>();
        public DDMonoBehaviourFsm()
        {
            // The inner machine is not of type MONOFSM, so its AddState uses this value as each
            // state's pParentFsm, pointing states at the component.
            this.mFsm.__pRealFsm = this as MONOFSM;
        }
        public DDState<STATE, MONOFSM> pCurrentState
        {
            get
            {
                return mFsm.pCurrentState;
            }
        }

        public STATE pKey
        {
            get
            {
                // Unlike DDFsm, reading the key first enters the default state when none is
                // current, so it works on a fresh machine once that default key has been added.
                if (pCurrentState == null)
                {
                    SetNextState(pDefaultKey);
                }
                return pCurrentState.pStateKey;
            }
            set
            {
                SetNextState(value);
            }
        }

        public DDState<STATE, MONOFSM> GetState(STATE aState)
        {
            return mFsm.GetState(aState);
        }

        public STATE pDefaultKey
        {
            get
            {
                return this.mFsm.pDefaultKey;
            }
            set
            {
                this.mFsm.pDefaultKey = value;
                if (pCurrentState == null)
                {
                    SetNextState(value);
                }
            }
        }

        public void SetNextState(STATE aKey, params object[] aData)
        {
            mFsm.SetNextState(aKey, aData);
        }

        public void AddState(DDState<STATE, MONOFSM> aState)
        {
            mFsm.AddState(aState);
        }

        public bool UpdateFsm()
        {
            return mFsm.UpdateFsm();
        }

        public MONOFSM __pRealFsm { get; set; }

        public void AddEmptyState(STATE aState)
        {
            mFsm.AddEmptyState(aState);
        }
    }

}
