using Assets.Script.Engine;
using UnityEngine;

/// <summary>
/// The dot that shows an event is running: on while the event manager holds the event of its shop
/// item.
/// </summary>
public class EventBadge : MonoBehaviour
{
	public int m_shopTableID;

	public void SetEventBadge()
	{
		EventInfoManager.Element element;
		gameObject.SetActive(Engine.Instance.EventInfoManager.FindShopEventInfo(m_shopTableID, out element));
	}
}
