/*
 * Pairs a TicketType with a count and a RemainSec value.
 */
namespace ServerLibrary.Packets
{
	public class TicketInfo
	{
		public TicketType TicketType;
		public int TicketCount;
		public long RemainSec;
	}
}
