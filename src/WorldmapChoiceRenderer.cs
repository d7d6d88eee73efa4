using System;
using UnityEngine;

/// <summary>
/// One world-map area in the area choice: its title, stars and install mark.
/// </summary>
public class WorldmapChoiceRenderer : MonoBehaviour
{
	public void SetData(bool selected, string title, string stars, int level, bool installed)
	{
		throw new NotImplementedException();
	}
}
