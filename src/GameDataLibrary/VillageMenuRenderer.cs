/*
 * A Unity component that adds no members beyond MonoBehaviour's own.
 */
using UnityEngine;

namespace GameDataLibrary
{
	public class VillageMenuRenderer : MonoBehaviour
	{
	}
}
