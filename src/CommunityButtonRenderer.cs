using System;
using UnityEngine;

/// <summary>
/// A button in a list that reports its id when clicked.
/// </summary>
public class CommunityButtonRenderer : MonoBehaviour
{
	public void setRendererData(int id, string label, Action<int> onClick)
	{
		throw new NotImplementedException();
	}
}
