/*
 * Base state with a fixed key, a link to its machine and frame and time counters that DDFsm resets
 * on entry. The default EnterState and UpdateState return true, so a plain state finishes
 * immediately and UpdateFsm stops ticking it.
 */
namespace RENLAVO
{
    public class DDState<STATE, FSM>
        where STATE : struct, System.IComparable
        where FSM : class, IDDFsm<STATE, FSM>
    {
        public readonly STATE pStateKey;
        public FSM pParentFsm;
        public DDState(STATE aKey)
        {
            pStateKey = aKey;
        }


        public int pStateFrameCount;
        public float pStateTime;

        #region Click

        public virtual bool EnterState(DDState<STATE, FSM> aPrevious, params object[] aData) 
        {
            return true; 
        }

        public virtual bool UpdateState() 
        {
            return true; 
        }

        public virtual void ExitState(DDState<STATE, FSM> aNext) { }

        #endregion
    }

}
