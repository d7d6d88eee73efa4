using System;

/// <summary>
/// The town's heads-up screen.
/// </summary>
public class VillageHUDScene : HUDScene
{
	public void ShowPurchaseAttenButton()
	{
		throw new NotImplementedException();
	}
}
