using System;

namespace Assets.Script.MiniGame
{
	/// <summary>
	/// The game-mode choice.
	/// </summary>
	public class ChallengeDialog : DialogComponent
	{
		public Action<int> ShowShopDialog;
	}
}
