using UnityEngine;

namespace Assets.Script.Engine
{
	/// <summary>
	/// A creature's prefab script; it holds the parts it wears by default.
	/// </summary>
	public class CreatureScript : MonoBehaviour
	{
		public CreatureContentsReplacement m_defaultReplacement;
	}
}
