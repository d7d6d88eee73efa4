using UnityEngine;

namespace Assets.Script.Patch
{
	/// <summary>
	/// The version of the running client.
	/// </summary>
	public static class ExecuteVersion
	{
		public static string GetVersionString()
		{
			return Application.version;
		}
	}
}
