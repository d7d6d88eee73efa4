using UnityEngine;

namespace Lobby
{
	/// <summary>
	/// The cartoon shown while the first download runs, with its progress text and gauge.
	/// </summary>
	public class CartoonCutScene : MonoBehaviour
	{
		public UILabel m_stateLabel;
		public UIProgressBar m_gauge;

		public void SetStateInformation(string stateInfo, float value)
		{
			m_stateLabel.text = stateInfo;
			m_gauge.value = value;
		}
	}
}
