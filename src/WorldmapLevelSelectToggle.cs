using System;
using UnityEngine;

/// <summary>
/// The difficulty toggles of the world-map choice.
/// </summary>
public class WorldmapLevelSelectToggle : MonoBehaviour
{
	public int SelectedToggleIndex
	{
		get { throw new NotImplementedException(); }
		set { throw new NotImplementedException(); }
	}

	public void SetData(int depth, int count, Action<int> onChange)
	{
		throw new NotImplementedException();
	}
}
