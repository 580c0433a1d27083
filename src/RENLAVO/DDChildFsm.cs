namespace RENLAVO
{
    /// <summary>
    /// 可以嵌套的Fsm
    /// 被嵌套的Fsm中的状态切换时，会触发该状态的退出和进入
    /// 意味着STATEFSM的进入和退出会被无故重复触发，所以代码编写上要注意
    /// 
    /// 例子：
    /// mFsm = new ChildFsm<Fsm1State, ChildState, Fsm1>();
    /// AddState(new StandState<Fsm1State, Fsm1, Fsm1>(this, mFsm));
    /// AddState(new StandState<ChildFsm, ChildState, ChildFsm>(this, mFsm));	
    /// 
    /// 注意, 状态机中的值不要交换修改，记录的值*实时运算的逻辑
    /// 
    /// </summary>
    public class DDChildFsm<STATEFSM, CSTATE, CFSM> : DDFsm<CSTATE, CFSM>
        where STATEFSM : class, IDDFsm<CSTATE, CFSM>
        where CSTATE : struct, System.IComparable
        where CFSM : DDChildFsm<STATEFSM, CSTATE, CFSM>
    {
        private STATEFSM mStateFsm;
        public DDChildFsm()
        {
        }
        public STATEFSM pStateFsm
        {
            get
            {
                return this.mStateFsm;
            }
            set
            {
                this.mStateFsm = value;
            }
        }
    }

}
