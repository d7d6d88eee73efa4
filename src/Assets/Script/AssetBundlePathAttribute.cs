using System;

namespace Assets.Script
{
	/// <summary>
	/// Names the type whose asset bundle a field's asset comes from.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
	public class AssetBundlePathAttribute : Attribute
	{
		public readonly Type Type;

		public AssetBundlePathAttribute(Type type)
		{
			Type = type;
		}
	}
}
