namespace ServerLibrary.Packets
{
	/// <summary>
	/// The game server's answer to a mail claim; the failures are keys of the error table.
	/// </summary>
	public enum MailTransitionResult
	{
		RESULT_SUCCESS,
		RESULT_NOT_FOUND_MAIL = 1001
	}
}
