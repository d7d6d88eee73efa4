/*
 * One reconnect step: a coroutine that reports KeepGoing or Abort, then a call that hands over the
 * next state.
 */
using System;
using System.Collections;

internal interface IReconnectState
{
	IEnumerator Process(Action<ProgressResult> resultCallback);

	IReconnectState GetNextState();
}
