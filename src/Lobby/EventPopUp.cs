/*
 * A Lobby component that declares nothing beyond what MonoBehaviour gives.
 */
using UnityEngine;

namespace Lobby
{
	public class EventPopUp : MonoBehaviour
	{
	}
}
