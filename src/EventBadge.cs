using System;
using UnityEngine;

/// <summary>
/// The dot that shows an event is running.
/// </summary>
public class EventBadge : MonoBehaviour
{
	public void SetEventBadge()
	{
		throw new NotImplementedException();
	}
}
