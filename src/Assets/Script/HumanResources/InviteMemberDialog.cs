using System;

namespace Assets.Script.HumanResources
{
	/// <summary>
	/// Invites players to the party or the guild.
	/// </summary>
	public class InviteMemberDialog : DialogComponent
	{
		public void SetData(bool joinGuild)
		{
			throw new NotImplementedException();
		}

		public void SetData(string[] creatureNames)
		{
			throw new NotImplementedException();
		}
	}
}
