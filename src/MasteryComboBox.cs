/*
 * A drop-down for choosing among mastery sets. Awake hides the list and labels each item button.
 * SetData records the current choice, copies its label to the main button and shows locks past the
 * open count. Clicking the main button toggles the list; clicking an item selects it, closes the
 * list and notifies the callback.
 */
using UnityEngine;

public class MasteryComboBox : MonoBehaviour
{
    public UIButton m_mainButton;
    public UIButton[] m_itemButtons;
    public UISprite[] m_itemLocks;
    public GameObject m_ComboItemGO;

    UILabel m_mainLabel;
    UILabel[] m_itemButtonLabels;
    System.Action<int> m_action;
    int m_openNum;
    int m_selectIndex;

    public int Select { get { return m_selectIndex; } }

    void Awake()
    {
        m_ComboItemGO.SetActive(false);
        // SetData reads these labels by index, so it must run after Awake.
        m_itemButtonLabels = new UILabel[m_itemButtons.Length];
        for (int i = 0; i < m_itemButtons.Length; i++)
        {
            m_itemButtonLabels[i] = m_itemButtons[i].gameObject.GetComponentInChildren<UILabel>();
            m_itemButtonLabels[i].text = GetTypeName(i);
        }
    }

    string GetTypeName(int idx)
    {
        if (idx == 0) return UIStringDatas.GetStringData(UIStringDatas.StringData.MasterySet1);
        if (idx == 1) return UIStringDatas.GetStringData(UIStringDatas.StringData.MasterySet2);
        // Every index from 2 upward gets the third set's name.
        return UIStringDatas.GetStringData(UIStringDatas.StringData.MasterySet3);
    }

    public void SetData(int selectIndex, int openNum, System.Action<int> action)
    {
        m_action = action;
        m_selectIndex = selectIndex;
        // The main label is looked up here, so SetChangeComboName only works after SetData has
        // run.
        m_mainLabel = m_mainButton.gameObject.GetComponentInChildren<UILabel>();
        m_mainLabel.text = m_itemButtonLabels[selectIndex].text;
        m_openNum = openNum;

        SetLocks(openNum);
    }

    public void SetLocks(int openNum)
    {
        for (int i = 0; i < m_itemLocks.Length; i++)
        {
            // A lock shows when its index is at or past openNum. For example, openNum 2 with three
            // locks hides locks 0 and 1 and shows lock 2.
            m_itemLocks[i].gameObject.SetActive(i >= openNum);
        }
    }

    public void OnMainButtonClick()
    {
        m_ComboItemGO.SetActive(!m_ComboItemGO.activeSelf);
    }

    public void OnItemButtonClick(GameObject target)
    {
        for (int i = 0; i < m_itemButtons.Length; i++)
        {
            // Matching is by GameObject identity; a target that is not one of the item buttons
            // changes nothing.
            if (target == m_itemButtons[i].gameObject)
            {
                m_selectIndex = i;
                SetChangeComboName(i);
                m_ComboItemGO.SetActive(false);
                // The callback runs after the main label is updated and the list is closed.
                m_action(i);
                break;
            }
        }
    }

    public void SetChangeComboName(int idx)
    {
        m_mainLabel.text = m_itemButtonLabels[idx].text;
    }
}
