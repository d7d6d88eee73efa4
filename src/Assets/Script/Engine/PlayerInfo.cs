using ServerLibrary.Packets;

namespace Assets.Script.Engine
{
	/// <summary>
	/// The player's account and character as the server reported them.
	/// </summary>
	public class PlayerInfo
	{
		public string UserName;
		public string CreatureName;
		public Level Level;
		public float Exp;
		public NetID NetID;
	}
}
