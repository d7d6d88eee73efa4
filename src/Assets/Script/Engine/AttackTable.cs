/*
 * Declares AttackTable with two empty nested classes, CameraQuake and BasicCameraQuake.
 */
namespace Assets.Script.Engine
{
	public class AttackTable
	{
		public class CameraQuake
		{
		}

		public class BasicCameraQuake
		{
		}
	}
}
