using System;
using UnityEngine;

namespace Assets.Script.Engine.Effect
{
	/// <summary>
	/// A class's blood effects, one for each height of the creature hit.
	/// </summary>
	[Serializable]
	public class BloodEffectSet
	{
		public int m_classID;

		public GameObject Get(float height)
		{
			throw new NotImplementedException();
		}
	}
}
