using ServerLibrary.Packets;

namespace Assets.Script.Common
{
	public class AccessoriesSelectInfo
	{
		public GradeType Grade;
	}
}
