using System;
using UnityEngine;

namespace Assets.Script.Engine.Effect
{
	/// <summary>
	/// A class's blood effects, one for each height of the creature hit: m_effects[i] serves heights
	/// up to m_heights[i] (ascending); a taller hit gets the last effect.
	/// </summary>
	[Serializable]
	public class BloodEffectSet
	{
		public int m_classID;
		public float[] m_heights;
		public GameObject[] m_effects;

		public GameObject Get(float height)
		{
			for (int i = 0; i < m_heights.Length; i++)
			{
				if (height <= m_heights[i])
					return m_effects[i];
			}
			return m_effects[m_effects.Length - 1];
		}
	}
}
