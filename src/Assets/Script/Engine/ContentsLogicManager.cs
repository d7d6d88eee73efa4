using System;

namespace Assets.Script.Engine
{
	/// <summary>
	/// The game's content actions, reached by their type.
	/// </summary>
	public class ContentsLogicManager
	{
		public T Get<T>() where T : class
		{
			throw new NotImplementedException();
		}
	}
}
