using System;
using UnityEngine;

namespace Lobby
{
	/// <summary>
	/// The cartoon shown while the first download runs, with its progress text and gauge.
	/// </summary>
	public class CartoonCutScene : MonoBehaviour
	{
		public void SetStateInformation(string stateInfo, float value)
		{
			throw new NotImplementedException();
		}
	}
}
