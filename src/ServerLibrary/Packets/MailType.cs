namespace ServerLibrary.Packets
{
	/// <summary>
	/// What a mail holds: plain rewards, or a choice the player makes when claiming it.
	/// </summary>
	public enum MailType
	{
		Normal,
		NickNameChange,
		JewerlySelection,
		SelectedItem
	}
}
