using System;

namespace Assets.Script.Engine
{
	/// <summary>
	/// The running events, as the server last reported them.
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

		public bool FindShopEventInfo(int shopTableID, out Element element)
		{
			throw new NotImplementedException();
		}
	}
}
