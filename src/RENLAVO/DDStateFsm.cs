/*
 * A state of a parent machine that runs a nested child machine. The constructor links the child
 * back to this state through pStateFsm, and every IDDFsm member forwards to the child, so states
 * can be added and switched on it directly. While this is the parent's current state, each parent
 * update drives one child update, and the child's finished result becomes this state's.
 */
namespace RENLAVO
{
    /// <summary>
    /// 状态内嵌状态机容器
    /// 
    /// 
    /// </summary>
    public class DDStateFsm<PSTATE, PFSM, STATEFSM, CSTATE, CFSM> : DDState<PSTATE, PFSM>, IDDFsm<CSTATE, CFSM>
        where PSTATE : struct, System.IComparable
        where PFSM : class, IDDFsm<PSTATE, PFSM>
        where STATEFSM : DDStateFsm<PSTATE, PFSM, STATEFSM, CSTATE, CFSM>
        where CSTATE : struct, System.IComparable
        where CFSM : DDChildFsm<STATEFSM, CSTATE, CFSM>
    {

        private CFSM mChildFsm;
        public DDStateFsm(PSTATE aState, CFSM aChildFsm) : base(aState)
        {
            mChildFsm = aChildFsm;
            mChildFsm.pStateFsm = this as STATEFSM;
        }

        public CFSM __pRealFsm { get; set; }
        

        public CSTATE pKey
        {
            get
            {
                return pCurrentState.pStateKey;
            }
            set
            {
                SetNextState(value);
            }
        }


        #region 包含的子状态机运行

        /// <summary>
        /// Return the same object typed as the parent-side state or the child-side machine, for
        /// places that need one view.
        /// </summary>
        public DDState<PSTATE, PFSM> AsState()
        {
            return this;
        }

        public IDDFsm<CSTATE, CFSM> AsFsm()
        {
            return this;
        }

        public override bool EnterState(DDState<PSTATE, PFSM> previous, params object[] data)
        {
            // Returning false makes DDFsm call UpdateState right away, so the child gets its first
            // update within the parent's switch.
            return false;
        }

        /// <summary>
        /// The child machine is left as it is on exit, so entering this state again resumes the
        /// child in its last state.
        /// </summary>
        public override void ExitState(DDState<PSTATE, PFSM> next)
        {
        }

        public override bool UpdateState()
        {
            return UpdateFsm();
        }

        #endregion

        #region implement IDDFsm

        #region fsm stafus
        public bool UpdateFsm()
        {
            return mChildFsm.UpdateFsm();
        }

        public DDState<CSTATE, CFSM> pCurrentState
        {
            get
            {
                return mChildFsm.pCurrentState;
            }
        }

        public DDState<CSTATE, CFSM> GetState(CSTATE state)
        {
            return mChildFsm.GetState(state);
        }
        #endregion

        #region setter
        public virtual CSTATE pDefaultKey
        {
            get
            {
                return mChildFsm.pDefaultKey;
            }
            set
            {
                this.mChildFsm.pDefaultKey = value;
                if (mChildFsm.pCurrentState == null)
                {
                    this.mChildFsm.SetNextState(value);
                }
            }
        }

        public virtual void SetNextState(CSTATE aKey, params object[] aData)
        {
            mChildFsm.SetNextState(aKey, aData);
        }

        public virtual void AddState(DDState<CSTATE, CFSM> aState)
        {
            mChildFsm.AddState(aState);
        }

        public virtual void AddEmptyState(CSTATE aState)
        {
            mChildFsm.AddEmptyState(aState);
        }

        #endregion
        #endregion

    }
}
