/*
 * Exposes named arrays of event receive sockets and a call that cleans them.
 */
using System.Collections.Generic;

public interface IEventReceiverContainer
{
	IEnumerable<KeyValuePair<string, EventReceiveSocket[]>> EventReceiverSocketArrays { get; }

	void EventReceiverSocketsCleaning();
}
