using System;
using System.Collections.Generic;
using Assets.Script.Common;
using UnityEngine;

namespace Assets.Script.Equipment.Runestone
{
	/// <summary>
	/// The jewellery mail's choice: one button per accessory type, in AccessoriesSelectTable's order,
	/// showing those the mail offers. A click (OnButtonClick) opens the item select dialog for that
	/// jewel at the mail's grade, which claims it, and closes this one.
	/// </summary>
	public class JewarlySelectDialog : DialogComponent
	{
		public UIButton[] m_accessoryButtons;

		private int m_mailNo;
		private int m_mailID;
		private Action<long> m_onComplete;

		public void SetData(int mailNo, Action<long> onComplete, int mailID)
		{
			m_mailNo = mailNo;
			m_mailID = mailID;
			m_onComplete = onComplete;
			List<int> accessories = AccessoriesSelectTable.GetAccessoriesItemList(mailID);
			for (int i = 0; i < m_accessoryButtons.Length; i++)
				m_accessoryButtons[i].gameObject.SetActive(i < accessories.Count && accessories[i] == 1);
		}

		public void OnButtonClick(GameObject target)
		{
			int index = Array.FindIndex(m_accessoryButtons, button => button.gameObject == target);
			Assets.Script.Engine.Engine.Instance.UIContainer.CreateItemSelectDialog(m_mailNo, index, AccessoriesSelectTable.Get(m_mailID).Grade, m_onComplete);
			Close();
		}
	}
}
