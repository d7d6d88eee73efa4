using System;
using UnityEngine;

namespace Assets.Script.Engine.AI
{
	/// <summary>
	/// The monsters' AI settings.
	/// </summary>
	public class AIInfoScript : MonoBehaviour
	{
		public void Init()
		{
			throw new NotImplementedException();
		}
	}
}
