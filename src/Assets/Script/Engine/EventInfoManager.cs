using System.Collections.Generic;

namespace Assets.Script.Engine
{
	/// <summary>
	/// The running events, as the server last reported them: the shop events by shop table id.
	/// </summary>
	public class EventInfoManager
	{
		public class EventInfo
		{
			public int Value;
		}

		public class Element
		{
			public EventInfo m_eventInfo;
		}

		public readonly Dictionary<int, Element> ShopEventInfos = new Dictionary<int, Element>();

		public bool FindShopEventInfo(int shopTableID, out Element element)
		{
			return ShopEventInfos.TryGetValue(shopTableID, out element);
		}
	}
}
