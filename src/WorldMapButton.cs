/*
 * Once at start, when the local area-2 lock value is positive, shows the new badge only if
 * NormalStage2 is unlocked and its badge check returns false.
 */
using UnityEngine;

public class WorldMapButton : MonoBehaviour
{
	public UISprite ButtonSprite;
	public GameObject NewBadge;
	private void Start()
	{
		bool showNewBadge = MapTable.CheckGameModeUnLock(WorldMapDisplayType.NormalStage2) && !MapTable.CheckGameModeBadgeEnable(WorldMapDisplayType.NormalStage2);
		bool isLock = LocalFormulaTable.Get(LocalFormulaDataTitle.NormalStageArea2Lock).Value > 0;
		if (isLock)
		{
			this.NewBadge.SetActive(showNewBadge);
		}
	}
}
