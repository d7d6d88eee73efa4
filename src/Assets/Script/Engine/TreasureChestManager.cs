namespace Assets.Script.Engine
{
	/// <summary>
	/// The treasure boxes the player earns: the boxes a battle gave wait here until the screen shows
	/// them.
	/// </summary>
	public class TreasureChestManager
	{
		public int NewBoxCount;

		/// <summary>
		/// Tells of the new boxes once; nothing when none came.
		/// </summary>
		public void ShowNewBox()
		{
			if (NewBoxCount == 0)
				return;

			NewBoxCount = 0;
			Engine.Instance.UIContainer.CreateNoticeDialog(NoticeType.OK,
				UIStringDatas.GetStringData(UIStringDatas.StringData.TreasureBoxGetTitle),
				UIStringDatas.GetStringData(UIStringDatas.StringData.Confirm),
				UIStringDatas.GetStringData(UIStringDatas.StringData.TreasureBoxGetTip));
		}
	}
}
