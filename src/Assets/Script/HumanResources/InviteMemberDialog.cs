namespace Assets.Script.HumanResources
{
	/// <summary>
	/// Invites players to the party or the guild: its title tells which, and the names it was given
	/// are listed one a line.
	/// </summary>
	public class InviteMemberDialog : DialogComponent
	{
		public UILabel m_titleLabel;
		public UILabel m_namesLabel;

		public void SetData(bool joinGuild)
		{
			m_titleLabel.text = UIStringDatas.GetStringData(joinGuild ? UIStringDatas.StringData.InviteGuildMember : UIStringDatas.StringData.Invite);
		}

		public void SetData(string[] creatureNames)
		{
			SetData(true);
			m_namesLabel.text = creatureNames == null ? string.Empty : string.Join("\n", creatureNames);
		}
	}
}
