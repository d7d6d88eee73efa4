using UnityEngine;

namespace Assets.Script.Engine.AI
{
	/// <summary>
	/// The monsters' AI settings.
	/// </summary>
	public class AIInfoScript : MonoBehaviour
	{
		/// <summary>
		/// The settings are this prefab's serialized fields; the combat code that reads them is not
		/// part of this program, so there is nothing to prepare.
		/// </summary>
		public void Init()
		{
		}
	}
}
