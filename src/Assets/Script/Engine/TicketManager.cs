using System.Collections.Generic;
using ServerLibrary.Packets;

namespace Assets.Script.Engine
{
	/// <summary>
	/// The player's tickets, as the server last reported them; a ticket never reported counts 0.
	/// </summary>
	public class TicketManager
	{
		private readonly Dictionary<TicketType, TicketInfo> m_tickets = new Dictionary<TicketType, TicketInfo>();

		public int GetTicketCount(TicketType type)
		{
			TicketInfo info;
			return m_tickets.TryGetValue(type, out info) ? info.TicketCount : 0;
		}

		public void Set(TicketType type, TicketInfo info)
		{
			m_tickets[type] = info;
		}
	}
}
