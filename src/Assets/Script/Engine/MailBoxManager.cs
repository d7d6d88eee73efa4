using System;
using System.Collections.Generic;
using ServerLibrary.Packets;

namespace Assets.Script.Engine
{
	/// <summary>
	/// The mail box's mail by category, as the server last reported it.
	/// </summary>
	public class MailBoxManager
	{
		public List<MailBoxInfo> Get(MailBoxCategory category)
		{
			throw new NotImplementedException();
		}

		public int GetMailTypeCount(MailBoxCategory category)
		{
			throw new NotImplementedException();
		}

		public int GetTotalMailCount()
		{
			throw new NotImplementedException();
		}

		public void ReceiveMail(MailBoxCategory category, long mailNo)
		{
			throw new NotImplementedException();
		}

		public void Refresh(MailBoxInfo[] infos)
		{
			throw new NotImplementedException();
		}
	}
}
