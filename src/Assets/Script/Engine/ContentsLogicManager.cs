using System;
using System.Collections.Generic;

namespace Assets.Script.Engine
{
	/// <summary>
	/// The game's content actions, reached by their type: each is made on its first use and kept.
	/// </summary>
	public class ContentsLogicManager
	{
		private readonly Dictionary<Type, object> m_logics = new Dictionary<Type, object>();

		public T Get<T>() where T : class, new()
		{
			object logic;
			if (!m_logics.TryGetValue(typeof(T), out logic))
				m_logics[typeof(T)] = logic = new T();
			return (T)logic;
		}
	}
}
