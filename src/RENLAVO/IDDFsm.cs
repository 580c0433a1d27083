/*
 * Finite state machine contract keyed by a comparable struct STATE; FSM is constrained to the
 * implementing type, so __pRealFsm hands states a typed machine.
 */
using System;

namespace RENLAVO
{
	public interface IDDFsm<STATE, FSM> where STATE : struct, IComparable where FSM : class ,IDDFsm<STATE, FSM>
    {
        DDState<STATE, FSM> pCurrentState { get; }
        STATE pKey { get; set; }
        DDState<STATE, FSM> GetState(STATE aState);
        STATE pDefaultKey { get; set; }
        void SetNextState(STATE aKey, params object[] aData);
        void AddState(DDState<STATE, FSM> aState);
        bool UpdateFsm();
        void AddEmptyState(STATE aState);
        FSM __pRealFsm { get; set; }
    }
}
