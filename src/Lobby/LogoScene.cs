/*
 * A Lobby MonoBehaviour with an empty body: no fields, no callbacks.
 */
using UnityEngine;

namespace Lobby
{
	public class LogoScene : MonoBehaviour
	{
	}
}
