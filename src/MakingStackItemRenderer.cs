/*
 * A scrollable entry for one item-production recipe. SetData stores the list index, the click
 * callback and the recipe, and decides whether the reward is a stack item or a plain item.
 * ReFreshDatas then builds or reuses the slot, fills the labels and updates the owned count, in
 * that order. A click sends the recipe's produced id, not the index, back to the owner. The owner
 * can also set the toggle state from outside.
 */
using UnityEngine;
using ServerLibrary.Packets;
using Assets.Script.Engine;

public class MakingStackItemRenderer : MonoBehaviour
{
    public InventoryEquipSlot m_equipSlotPrefab ;
    public UILabel m_titleLabel ;
    public UILabel m_descLabel ;
    public UILabel m_ownedCountLabel ;
    public UISprite m_onOffSprite ;

    public GameObject m_itemSlotPos ;

    /// <summary>
    /// Holds 0 when SetData got no recipe, and that 0 is what OnClickRenderer passes on.
    /// </summary>
    private int m_producedId ;

    private System.Action<int> m_onClickRenderer ;

    private ItemProducedInfo m_itemProducedInfo ;

    private InventoryEquipSlot m_equipSlot ;

    /// <summary>
    /// Both table ids default to Invalid, so CreateItemSlot falls back to the recipe's own icon
    /// when neither is set.
    /// </summary>
    private StackItemTableID m_stackItemTableId = StackItemTableID.Invalid;

    private ItemTableID m_itemTableId = ItemTableID.Invalid;

    private int m_index;

    public ItemProducedInfo ItemProducedInfo { get { return m_itemProducedInfo; } }
    public int RendererIndex { get { return m_index; } }

    public void SetData(int rendererIndex, ItemProducedInfo info, System.Action<int> onClickRenderer)
    {
        m_index = rendererIndex;
        m_onClickRenderer = onClickRenderer;
        // With a null recipe the index and callback are still stored but nothing is redrawn, so
        // the labels keep whatever they showed before.
        m_producedId = info != null ? info.ItemProducedID : 0 ;
        m_itemProducedInfo = info ;
        if (m_itemProducedInfo == null)
            return;
        // Only one of the two table ids is set per call. The stack item id, which wins when valid,
        // is cleared first, so an entry reused for an item recipe shows that item.
        m_stackItemTableId = StackItemTableID.Invalid;
        if (m_itemProducedInfo.RewardType == ItemProducedRewardType.StackItem)
            m_stackItemTableId = new StackItemTableID(m_itemProducedInfo.RewardID);
        else 
            m_itemTableId = new ItemTableID(m_itemProducedInfo.RewardID);

        // Only reached with a non-null recipe, which every refresh step reads without checking.
        ReFreshDatas ();
    }

    public void ReFreshDatas()
    {
        CreateItemSlot ();
        SetTargetItemData ();
        CheckOwndCount ();
    }

    /// <summary>
    /// The slot is created once and reused on later refreshes. It is parented, then its local
    /// position and scale are reset so it sits exactly at m_itemSlotPos. If the prefab is missing,
    /// the method logs and returns before filling anything.
    /// </summary>
    void CreateItemSlot()
    {
        if (m_equipSlot == null)
        {
            if( m_equipSlotPrefab == null )
            {
                Util.DevLog("프리팹을 찾을 수 없음 : InventoryEquipSlot") ;
                return ;
            }

            m_equipSlot = GameObject.Instantiate(m_equipSlotPrefab);
            m_equipSlot.transform.parent = m_itemSlotPos.transform ;
            m_equipSlot.transform.localPosition = Vector3.zero ;
            m_equipSlot.transform.localScale = Vector3.one ;
        }

        // The priority order is stack item id, then item id, then the recipe icon.
        if (m_stackItemTableId != StackItemTableID.Invalid)
            m_equipSlot.SetData(m_stackItemTableId, null, false, -1);
        else if (m_itemTableId != ItemTableID.Invalid)
            m_equipSlot.SetData(m_itemTableId , null);
        else
            m_equipSlot.SetData(m_itemProducedInfo.Icon);
    }

    void SetTargetItemData()
    {
        m_titleLabel.text = string.Format( "[{0}]", m_itemProducedInfo.Title ) ;
        m_descLabel.text = m_itemProducedInfo.FrontExplanation ;

        // The on/off sprite reflects whether the table allows making this recipe right now.
        m_onOffSprite.spriteName = ItemProducedTable.IsPossibleMaking(m_itemProducedInfo.ItemProducedID) ? "friendsUI_on" : "friendsUI_off";
    }

    void CheckOwndCount()
    {
        // The lookup uses the stack id. When no inventory entry comes back, the label's whole
        // parent row is hidden rather than showing a zero.
        StackInventoryItem stackItem = Engine.Instance.InventoryManager.GetStackInventoryItem(m_stackItemTableId);
        
        if (stackItem == null)
        {
            m_ownedCountLabel.transform.parent.gameObject.SetActive(false);
            return;
        }
        m_ownedCountLabel.transform.parent.gameObject.SetActive(true);
        m_ownedCountLabel.text = UIStringDatas.GetStringData(UIStringDatas.StringData.MakingPotionOwnedCount, stackItem.Count);
    }

    public void OnClickRenderer()
    {
        if (m_onClickRenderer != null)
            m_onClickRenderer(m_producedId);
    }

    /// <summary>
    /// Does nothing if this object has no UIToggle.
    /// </summary>
    public void SetToggleValue(bool val)
    {
        UIToggle toggle = GetComponent<UIToggle>();
        if (toggle != null)
        {
            toggle.value = val;
        }
    }
}
