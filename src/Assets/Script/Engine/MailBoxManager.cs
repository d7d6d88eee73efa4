using System.Collections.Generic;
using ServerLibrary.Packets;

namespace Assets.Script.Engine
{
	/// <summary>
	/// The mail box's mail by category, as the server last reported it. Get hands out the manager's
	/// own list of the category (never null), which its callers sort and clear in place; a refresh
	/// puts the server's mail into new lists.
	/// </summary>
	public class MailBoxManager
	{
		private readonly Dictionary<MailBoxCategory, List<MailBoxInfo>> m_mails = new Dictionary<MailBoxCategory, List<MailBoxInfo>>();

		public List<MailBoxInfo> Get(MailBoxCategory category)
		{
			List<MailBoxInfo> mails;
			if (!m_mails.TryGetValue(category, out mails))
				m_mails[category] = mails = new List<MailBoxInfo>();
			return mails;
		}

		public int GetMailTypeCount(MailBoxCategory category)
		{
			return Get(category).Count;
		}

		public int GetTotalMailCount()
		{
			int count = 0;
			foreach (List<MailBoxInfo> mails in m_mails.Values)
				count += mails.Count;
			return count;
		}

		public void ReceiveMail(MailBoxCategory category, long mailNo)
		{
			Get(category).RemoveAll(mail => mail.MailNO == mailNo);
		}

		public void Refresh(MailBoxInfo[] infos)
		{
			m_mails.Clear();
			foreach (MailBoxInfo info in infos)
				Get(info.MailBoxCategory).Add(info);
		}
	}
}
