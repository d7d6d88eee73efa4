using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Plays the dispatch start animation and calls back when it ends.
/// </summary>
public class DispatchAnimationEvent : MonoBehaviour
{
	public void StartLodingData(List<int> dispatchInfo, Action onEnd)
	{
		throw new NotImplementedException();
	}
}
