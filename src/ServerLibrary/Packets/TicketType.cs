/*
 * Ticket kinds; PVE, value 0, is its only member.
 */
namespace ServerLibrary.Packets
{
	public enum TicketType
	{
		PVE
	}
}
