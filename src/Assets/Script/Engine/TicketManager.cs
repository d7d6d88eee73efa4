using System;
using ServerLibrary.Packets;

namespace Assets.Script.Engine
{
	/// <summary>
	/// The player's tickets, as the server last reported them.
	/// </summary>
	public class TicketManager
	{
		public int GetTicketCount(TicketType type)
		{
			throw new NotImplementedException();
		}

		public void Set(TicketType type, TicketInfo info)
		{
			throw new NotImplementedException();
		}
	}
}
