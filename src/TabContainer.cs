using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A row of tab buttons; choosing a tab raises OnTabSelected.
/// </summary>
public class TabContainer : MonoBehaviour
{
	public class Tabbutton
	{
		public bool newIconVisible { get; set; }
	}

	public readonly List<Tabbutton> tabbuttons = new List<Tabbutton>();

	public Action<int> OnTabSelected;

	public int selectedTabbuttonIndex
	{
		get { throw new NotImplementedException(); }
		set { throw new NotImplementedException(); }
	}

	public void AddTabbutton(string title)
	{
		throw new NotImplementedException();
	}
}
