/*
 * BestPartsInfos is an empty class: no fields, properties or methods.
 */
namespace Assets.Script.Engine
{
	public class BestPartsInfos
	{
	}
}
