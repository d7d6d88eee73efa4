/*
 * Shows mail in one tab per MailBoxCategory and lists the selected tab's mails, sorted by
 * RemainSec, in a wrap-content scroll view. Clicking a mail either opens a name-change or
 * selection dialog or sends a receive request. The server's confirm carries new totals, and each
 * gain is found by subtracting the current inventory values. The gains are queued as reward
 * notices that show one after another, then the inventory and tickets are overwritten and the row
 * is removed. Receive-all does the same for a whole category, and refresh reloads the list and
 * starts a 10-second cooldown that Update ticks in whole seconds. m_receiveMailBoxIndex carries
 * the pending mail from the click to the reply.
 */
using UnityEngine;
using System.Collections.Generic;
using Assets.Script.Common;
using Assets.Script.Engine;
using ServerLibrary.Packets;

public class MailBoxDialog : DialogComponent
{
    #region member variable

    /// <summary>
    /// Cooldown in seconds that CreateMailBox gives the refresh button after each mail-list reply.
    /// </summary>
    private const float m_refreshStateTime = 10f;
    public UIWrapContentEx scrollViewWrap;
    public TopGoodsBar TopGoodsBarPrefeb;
    public UIButton receiveAllButton;
    public UIButton refreshButton;
    public UILabel infoLabel;
    public TabContainer tabContainer;
    public UILabel recieveAllButtonLabel;
    public UILabel m_emptyLabel;

    protected UIScrollView m_scrollViewTarget;
    private MailBoxManager mailboxManager;
    public System.Action OnClose;
    public System.Action<bool> dialogShow;
    public System.Action<int> ShopDialog;
    private TopGoodsBar m_topGoodsBar;

    /// <summary>
    /// Mails of the selected tab; the wrap content reads its rows from this list by index.
    /// </summary>
    List<MailBoxInfo> m_mailInfos = new List<MailBoxInfo>();

    /// <summary>
    /// Set when a nickname or jewelry selection dialog is opened; while true, RemoveRenderer also
    /// marks the pending mail received in MailBoxManager.
    /// </summary>
    private bool isNotStackItem = false;
    /// <summary>
    /// Reward notices waiting to be shown; ShowReward takes them one at a time.
    /// </summary>
    private Queue<RewardInfo> m_rewardElements = new Queue<RewardInfo>();
    /// <summary>
    /// Remaining refresh cooldown, lowered in one-second steps; at zero or below, Update stops
    /// counting.
    /// </summary>
    private float m_refreshButtonCooltime = -1f;
    /// <summary>
    /// Unscaled seconds gathered toward the next one-second cooldown step.
    /// </summary>
    private float m_timeChecker = 0f;
    /// <summary>
    /// MailNO of the mail being handled. It is set on click and set to -1 when a receive confirm or
    /// receive failure arrives.
    /// </summary>
    private long m_receiveMailBoxIndex;
    /// <summary>
    /// Category sent with the last receive-all request, kept so the confirm clears that category
    /// even if the tab changes while the request is in flight.
    /// </summary>
    private MailBoxCategory m_allRecieveCategory;

    #endregion

    #region Unity Methods
    protected override void Awake()
    {
        TweenAlpha alpha = TweenAlpha.Begin(gameObject, 0.05f, 1f);
        alpha.from = 0;
        alpha.method = UITweener.Method.EaseOut;
        alpha.eventReceiver = gameObject;
        alpha.callWhenFinished = "FadeInFinished";
        // Cached manager used for tab lists and single receives; other methods read
        // Engine.Instance.MailBoxManager directly.
        mailboxManager = Engine.Instance.MailBoxManager;
        setDefault();

        recieveAllButtonLabel.text = UIStringDatas.GetStringData(UIStringDatas.StringData.AllReceive);
        infoLabel.text = UIStringDatas.GetStringData(UIStringDatas.StringData.AllMailKeep30Days);
        MailBoxCategory[] mailBoxCategory = (MailBoxCategory[])System.Enum.GetValues(typeof(MailBoxCategory));

        m_emptyLabel.text = UIStringDatas.GetStringData(UIStringDatas.StringData.MailBoxEmptyStr);
        m_emptyLabel.gameObject.SetActive(false);
        // Receive-all stays disabled until RefreshRenderers finds mail in the shown list.
        receiveAllButton.isEnabled = false;

        // Tabs are added in enum order, so a tab's index is its category. A switched-off Auction
        // tab is added hidden, which keeps the later tabs on their categories.
        for (int i = 0, iCount = mailBoxCategory.Length; i < iCount; i++)
        {
            string nameType = mailBoxCategory.GetValue(i).ToString();
            string nameTypeKor = "";
            // Picks the localized label by the enum value's name; names not listed here keep the
            // empty label.
            switch (nameType)
            {
                case "Presents":
                    nameTypeKor = UIStringDatas.GetStringData(UIStringDatas.StringData.PresentsBox);
                    break;
                case "Tickets":
                    nameTypeKor = UIStringDatas.GetStringData(UIStringDatas.StringData.Ticket);
                    break;
                case "Gachas":
                    nameTypeKor = UIStringDatas.GetStringData(UIStringDatas.StringData.ItemName);
                    break;

                case "Auction":
                    // When the formula value is 0, the tab is added with the still-empty label and
                    // continue skips the AddTabbutton below. Every category therefore adds exactly
                    // one tab, which makes tabbuttons[i] the tab just added.
                    if (LocalFormulaTable.Get(LocalFormulaDataTitle.UIControl_Mail_AuctionTab).Value == 0)
                    {
                        // Hides the tab when the formula table switches the auction tab off.
                        tabContainer.AddTabbutton(nameTypeKor);
                        tabContainer.tabbuttons[i].gameObject.SetActive(false);
                        continue;
                    }
                    nameTypeKor = UIStringDatas.GetStringData(UIStringDatas.StringData.AuctionLabel);

                    break;
            }

            tabContainer.AddTabbutton(nameTypeKor);
        }

        // Subscribed before ToggleStateChange sets the selected index.
        tabContainer.OnTabSelected += tabButtonChange;

        ToggleStateChange();
        InitDepth();

        // The wrap content calls this for each row it lays out and passes the row's data index.
        scrollViewWrap.onInitializeItem = OnInitializeItemRenderer;
    }

    void OnInitializeItemRenderer(GameObject go, int wrapIndex, int realIndex, object data)
    {
        // Negative indices map onto the list by absolute value. A row past the end, or one without
        // a MailBoxListRenderer, is hidden; for example, with 3 mails, realIndex -4 becomes 4 and
        // that row hides.
        realIndex = Mathf.Abs(realIndex);
        MailBoxListRenderer renderer = go.GetComponent<MailBoxListRenderer>();
        if (renderer == null || m_mailInfos.Count <= realIndex)
        {
            go.SetActive(false);
            return;
        }
        go.SetActive(true);
        renderer.setData(m_mailInfos[realIndex], mailButtonClick);
    }

    // Use this for initialization
    void Start()
    {

        // dialogShow(true) here pairs with dialogShow(false) in selfDestroyDialog, so a listener
        // sees both the open and the close.
        base.Start();
        if (dialogShow != null)
        {
            dialogShow(true);
        }
    }

    /// <summary>
    /// Walks the tabs from last to first and keeps overwriting targetIndex, so the lowest-index
    /// category with mail wins, and tab 0 is chosen when no category has mail. For example, counts
    /// [0, 2, 0, 5] select tab 1.
    /// </summary>
    private void ToggleStateChange()
    {
        MailBoxCategory[] mailBoxCategory = (MailBoxCategory[])System.Enum.GetValues(typeof(MailBoxCategory));
        int targetIndex = 0;
        for (int i = tabContainer.tabbuttons.Count - 1; i >= 0; i--)
        {
            int MailTypeCount = Engine.Instance.MailBoxManager.GetMailTypeCount(mailBoxCategory[i]);
            if (MailTypeCount > 0)
            {
                targetIndex = i;
            }
        }

        tabContainer.selectedTabbuttonIndex = targetIndex;
    }

    // Update is called once per frame
    void Update()
    {
        MailBoxCategory[] mailBoxCategory = (MailBoxCategory[])System.Enum.GetValues(typeof(MailBoxCategory));
        // Every frame, each tab's new icon follows the manager's mail count for its category; the
        // tab index doubles as the enum index.
        for (int i = 0; i < tabContainer.tabbuttons.Count; i++)
        {
            int MailTypeCount = Engine.Instance.MailBoxManager.GetMailTypeCount(mailBoxCategory[i]);
            tabContainer.tabbuttons[i].newIconVisible = (MailTypeCount == 0) ? false : true;
        }

        if (m_refreshButtonCooltime <= 0f)
        {
            return;
        }

        // Once a full unscaled second has gathered, one step comes off the cooldown, at most one
        // step per frame. CreateMailBox seeds m_timeChecker with 1, so the next frame takes 10
        // down to 9, and the button re-enables at 0 about nine seconds later.
        m_timeChecker += Engine.Instance.UnscaledDeltaTime;
        if (m_timeChecker >= 1f)
        {
            RefreshButtonStateChecker();
        }
    }

    private void RefreshButtonStateChecker()
    {
        m_timeChecker -= 1f;
        m_refreshButtonCooltime -= 1f;
        // The button stays disabled while any cooldown remains.
        refreshButton.isEnabled = (m_refreshButtonCooltime <= 0f);
    }

    /// <summary>
    /// Always stores the shop callback. Only the first call builds the top goods bar under this
    /// dialog, passing fadeoutEffect and the shop callback to its SetData.
    /// </summary>
    public void SetShopDialog(System.Action<int> OnShopCreate)
    {
        this.ShopDialog = OnShopCreate;
        if (m_topGoodsBar == null)
        {
            m_topGoodsBar = Instantiate(TopGoodsBarPrefeb);
            m_topGoodsBar.transform.parent = transform;
            m_topGoodsBar.transform.localScale = Vector3.one;
            m_topGoodsBar.transform.localPosition = Vector3.zero;
            m_topGoodsBar.SetData(UIStringDatas.GetStringData(UIStringDatas.StringData.MailBox), fadeoutEffect, ShopDialog, null);
            m_topGoodsBar.SetEnableMailBox(false);
        }
    }

    /// <summary>
    /// CullingMask is switched off once the dialog is fully shown; fadeoutEffect and
    /// DisposeImplement switch it back on.
    /// </summary>
    protected override void FadeInFinished()
    {
        base.FadeInFinished();
        Engine.CullingMask(false);
    }
    #endregion

    #region private method

    /// <summary>
    /// Removes a row by MailNO and redraws the list. It is also the completion callback handed to
    /// the name-change and selection dialogs. When isNotStackItem is set, it first tells
    /// MailBoxManager that the pending mail of the selected tab was received.
    /// </summary>
    private void RemoveRenderer(long mailNo)
    {
        if (isNotStackItem)
        {
            MailBoxCategory category = (MailBoxCategory)tabContainer.selectedTabbuttonIndex;
            mailboxManager.ReceiveMail(category, m_receiveMailBoxIndex);
        }

        int find = -1;
        // Scans the whole list, so the last match wins. With no match the list is unchanged but is
        // still redrawn.
        for (int i = 0; i < m_mailInfos.Count; i++)
        {
            if (m_mailInfos[i].MailNO == mailNo)
            {
                find = i;
            }
        }

        if (find != -1)
        {
            m_mailInfos.RemoveAt(find);
        }

        setData(m_mailInfos.ToArray());
    }

    private void ProcessMailReceiveConfirmPackt(MailItemReceiveConfirmPacket packet)
    {
        // Clears the pending MailNO first, on success and failure alike.
        m_receiveMailBoxIndex = -1;
        if (packet.Result == MailTransitionResult.RESULT_SUCCESS)
        {
            MailBoxCategory category = (MailBoxCategory)tabContainer.selectedTabbuttonIndex;
            m_rewardElements.Clear();

            // MailBoxInfo 갱신          
            mailboxManager.ReceiveMail(category, packet.MailNO);

            InventoryManager inventoryManager = Engine.Instance.InventoryManager;

            // Each gain is the server's new total minus the client's current value. For example,
            // packet gold 1500 against current 1200 queues 300, while zero or negative differences
            // queue nothing. The inventory totals are overwritten only at the end, so these
            // differences must be taken before that.
            long netGold = packet.Gold.RawValue - inventoryManager.CurrentGold.RawValue;
            long netGem = packet.Gem.RawValue - inventoryManager.CurrentGem.RawValue;
            int netHonor = packet.HonorPoint - inventoryManager.CurrentHonor;
            int netAkkad = packet.Akkad - inventoryManager.CurrentAkkad;
            int netTicket = packet.TicketCount - Engine.Instance.TicketManager.GetTicketCount(TicketType.PVE);

            if (netGold > 0)
            {
                m_rewardElements.Enqueue(new RewardInfo(RewardType.Gold, (int)netGold));
            }

            // 젬
            if (netGem > 0)
            {
                m_rewardElements.Enqueue(new RewardInfo(RewardType.Gem, (int)netGem));
            }

            // 아칵드 
            if (netAkkad > 0)
            {
                m_rewardElements.Enqueue(new RewardInfo(RewardType.Akkad, netAkkad));
            }

            // 명예
            if (netHonor > 0)
            {
                m_rewardElements.Enqueue(new RewardInfo(RewardType.Honor, netHonor));
            }

            // 티켓
            bool isTicketsTab = tabContainer.selectedTabbuttonIndex == (int)MailBoxCategory.Tickets;
            if (netTicket > 0 && isTicketsTab)
            {
                m_rewardElements.Enqueue(new RewardInfo(RewardType.RewardTicketCount, netTicket));
            }

            // Shows the first queued notice; the rest follow as each one is destroyed.
            ShowReward();

            // Single-item result dialogs go 50 above the depth of the UIPanel on the scroll view's
            // parent. The depth is 0 if setData has not yet cached the scroll view.
            int parentScrollViewDepth = m_scrollViewTarget != null ? m_scrollViewTarget.transform.parent.GetComponent<UIPanel>().depth + 50 : 0;
            if (packet.InventoryItem.Length > 0)
            {
                inventoryManager.AddOrAppendItem(packet.InventoryItem, false);
                // One item gets the single-result dialog at that depth; several share the
                // multi-result dialog.
                if (packet.InventoryItem.Length == 1)
                {
                    Engine.Instance.UIContainer.CreateItemBuyResultDialog(packet.InventoryItem[0], UIDefines.ItemRecieveType.Reward, null, -1, PurchaseType.MailItem, -1, parentScrollViewDepth);
                }
                else
                {
                    Engine.Instance.UIContainer.CreateItemMultiBuyResultDialog(packet.InventoryItem, null, PurchaseType.MailItem);
                }
            }

            if (packet.StackInventoryItem.Length > 0)
            {
                List<StackInventoryItem> reciveItems = new List<StackInventoryItem>();
                for (int i = 0; i < packet.StackInventoryItem.Length; i++)
                {
                    StackInventoryItem stack = new StackInventoryItem();
                    // The shown count is the packet total minus the count held before, read before
                    // RefreshStackItem overwrites it. For example, 12 in the packet with 7 held
                    // shows 5, and a stack not held yet shows all 12.
                    StackInventoryItem beforeStack = Engine.Instance.InventoryManager.GetStackInventoryItem(packet.StackInventoryItem[i].StackItemTableID);
                    stack.StackItemTableID = packet.StackInventoryItem[i].StackItemTableID;
                    stack.Count = (beforeStack != null) ? (packet.StackInventoryItem[i].Count - beforeStack.Count) : packet.StackInventoryItem[i].Count;
                    inventoryManager.RefreshStackItem(packet.StackInventoryItem[i].StackItemTableID, packet.StackInventoryItem[i].Count, false);
                    reciveItems.Add(stack);
                }

                if (reciveItems.Count == 1)
                {
                    Engine.Instance.UIContainer.CreateItemBuyResultDialog(reciveItems[0], UIDefines.ItemRecieveType.Reward, parentScrollViewDepth);
                }
                else
                {
                    Engine.Instance.UIContainer.CreateItemMultiBuyResultDialog(reciveItems.ToArray(), null, PurchaseType.MailItem);
                }
            }

            // A TicketCount of -1 leaves the ticket state as it is.
            if (packet.TicketCount != -1)
            {
                TicketInfo ticketInfo = new TicketInfo();
                ticketInfo.TicketCount = packet.TicketCount;
                ticketInfo.RemainSec = packet.RemainTime;
                Engine.Instance.TicketManager.Set(TicketType.PVE, ticketInfo);
            }

            // The row is removed before the totals are written back; the gains were already queued
            // from the old values.
            RemoveRenderer(packet.MailNO);
            inventoryManager.CurrentGold = packet.Gold;
            inventoryManager.CurrentGem = packet.Gem;
            inventoryManager.CurrentHonor = packet.HonorPoint;
            inventoryManager.CurrentAkkad = packet.Akkad;
        }
        else
        {
            // The notice text is looked up in ErrorTable by the numeric result code.
            Engine.Instance.UIContainer.CreateNoticeDialog(NoticeType.OK, UIStringDatas.GetStringData(UIStringDatas.StringData.Notice),
                UIStringDatas.GetStringData(UIStringDatas.StringData.Confirm), ErrorTable.Get((int)packet.Result), null, -1.0f, string.Empty, true);
        }
        // The dimmer is hidden after both success and failure.
        DisableDimmer();
    }
    private void mailButtonClick(long mailNo, MailType type, int mailTypeValue)
    {
        // Remembers the MailNO for whichever path follows, then routes by MailType; any type not
        // listed sends a receive request directly.
        m_receiveMailBoxIndex = mailNo;
        switch (type)
        {
            case MailType.NickNameChange:
                onNickNameChange();
                break;
            case MailType.JewerlySelection:
                onJewelryItemSelect(mailTypeValue);
                break;
            case MailType.SelectedItem:
                OnEquipmentItemSelect(mailTypeValue);
                break;
            default:
                onSendMailItem();
                break;
        }
    }

    private void onNickNameChange()
    {
        // The MailNO is narrowed to int for the dialog, which calls RemoveRenderer when it
        // completes.
        Engine.Instance.UIContainer.CreateNameChangeDialog((int)m_receiveMailBoxIndex, RemoveRenderer);
        isNotStackItem = true;
    }

    private void onJewelryItemSelect(int mailId)
    {
        // mailId is the mail's type value; 0 or less returns without opening anything and leaves
        // isNotStackItem unchanged.
        if (mailId <= 0)
        {
            return;
        }

        List<int> resultAccessory = Assets.Script.Common.AccessoriesSelectTable.GetAccessoriesItemList(mailId);
        // If the checked accessory list has more than one entry, the full selection dialog opens.
        // Otherwise the item-select dialog opens on the position of the last 1 in the accessory
        // list for mailId, or 0 if none is 1; for example, [0, 1, 0, 1] gives 3.
        if (AccessoriesSelectTable.GetCheckAccessoriesList().Count > 1)
        {

            Engine.Instance.UIContainer.CreateJewarlySelectDialog((int)m_receiveMailBoxIndex, RemoveRenderer, mailId);
        }
        else
        {
            int index = 0;
            for (int i = 0; i < resultAccessory.Count; i++)
            {
                if (resultAccessory[i] == 1)
                {
                    index = i;
                }
            }
            AccessoriesSelectInfo Info = AccessoriesSelectTable.Get(mailId);
            // No dialog opens when the table has no entry for mailId, yet isNotStackItem is still
            // set below.
            if (Info != null)
                Engine.Instance.UIContainer.CreateItemSelectDialog((int)m_receiveMailBoxIndex, index, Info.Grade, RemoveRenderer);
        }

        isNotStackItem = true;
    }

    private void OnEquipmentItemSelect(int mileageStep)
    {
        // The chosen ItemType comes back through SendItemSelectedPacket, which pairs it with the
        // MailNO stored on click.
        Assets.Script.Engine.Engine.Instance.UIContainer.CreateEquipItemTypeSelectDialog(mileageStep, ServerLibrary.Packets.GradeType.X, SendItemSelectedPacket);
    }

    private void onSendMailItem()
    {
        // The reply goes to ProcessMailReceiveConfirmPackt, and a failure goes to
        // OnFailPacketReceive.
        Engine.Instance.UIContainer.BlockScreen(false, 3);
        MailItemReceiveRequestPacket packet = new MailItemReceiveRequestPacket();
        packet.MailNO = m_receiveMailBoxIndex;

        PacketBoomerangForGameServer<MailItemReceiveRequestPacket, MailItemReceiveConfirmPacket> task = new PacketBoomerangForGameServer<MailItemReceiveRequestPacket, MailItemReceiveConfirmPacket>(packet);
        StartCoroutine(task.Go(this, ProcessMailReceiveConfirmPackt, true, OnFailPacketReceive));
    }

    private void setDefault()
    {
        TweenAlpha alpha = TweenAlpha.Begin(gameObject, 0.05f, 1.0f);
        alpha.method = UITweener.Method.EaseIn;
        alpha.from = 0.0f;
    }


    /// <summary>
    /// Redraws the wrap content from the given array and resets the drag amount to (0, 0). The
    /// scroll view is looked up once on the wrap content's parent and then cached. The empty label
    /// and receive-all state follow m_mailInfos, not the array passed in.
    /// </summary>
    public void setData(MailBoxInfo[] mailInfos)
    {
        RefreshRenderers();
        scrollViewWrap.SetDatas(mailInfos, false);
        if (m_scrollViewTarget == null)
        {
            m_scrollViewTarget = scrollViewWrap.transform.parent.GetComponent<UIScrollView>();
        }

        m_scrollViewTarget.SetDragAmount(0f, 0f, false);
    }

    /// <summary>
    /// When m_mailInfos is null or empty, shows the empty label, disables receive-all and sets the
    /// wrap content's total to 0.
    /// </summary>
    private void RefreshRenderers()
    {
        m_emptyLabel.gameObject.SetActive(true);
        receiveAllButton.isEnabled = false;
        bool HasMail = m_mailInfos != null && m_mailInfos.Count > 0;
        m_emptyLabel.gameObject.SetActive(!HasMail);
        receiveAllButton.isEnabled = HasMail;

        if (HasMail == false)
        {
            scrollViewWrap.totalDataCount = 0;
        }
    }

    private void tabButtonChange(int _value)
    {
        // _value is not read; the selected index is cast to MailBoxCategory, which relies on the
        // tabs following enum order.
        m_mailInfos = mailboxManager.Get((MailBoxCategory)tabContainer.selectedTabbuttonIndex);

        if (m_mailInfos == null || m_mailInfos.Count <= 0)
        {
            RefreshRenderers();
        }
        else
        {
            m_mailInfos.Sort(CompareMailBoxInfo);
            setData(m_mailInfos.ToArray());
        }

        // Receive-all is hidden on the Auction and AuctionReceived tabs.
        receiveAllButton.gameObject.SetActive(tabContainer.selectedTabbuttonIndex != (int)MailBoxCategory.Auction && tabContainer.selectedTabbuttonIndex != (int)MailBoxCategory.AuctionReceived);
    }

    /// <summary>
    /// Sorts by RemainSec, smallest first. Equal values compare as 0, and List.Sort does not keep
    /// their original order.
    /// </summary>
    public static int CompareMailBoxInfo(MailBoxInfo x, MailBoxInfo y)
    {
        if (x.RemainSec > y.RemainSec)
        {
            return 1;
        }
        else if (x.RemainSec < y.RemainSec)
        {
            return -1;
        }
        return 0;
    }
    #endregion

    #region Button Action Events

    public void OnButtonClick(GameObject _target)
    {
        // Refresh sends a new list request; the cooldown that disables the button starts only once
        // CreateMailBox runs. Other targets are ignored.
        if (_target == refreshButton.gameObject)
        {
            ShowMailBox();
            return;
        }

        if (_target == receiveAllButton.gameObject)
        {
            MailBoxAllRecieveButtonClick();
            return;
        }

    }

    private void fadeoutEffect()
    {
        // Restores the culling mask and notifies OnClose before the 0.05-second fade-out, whose
        // finish message is selfDestroyDialog.
        Engine.CullingMask(true);

        if (OnClose != null)
        {
            OnClose();
        }

        TweenAlpha alpha = TweenAlpha.Begin(gameObject, 0.05f, 0.0f);
        alpha.method = UITweener.Method.EaseOut;
        alpha.eventReceiver = gameObject;
        alpha.callWhenFinished = "selfDestroyDialog";
    }

    private void MailBoxAllRecieveButtonClick()
    {
        MailItemReceiveRequestAllPacket packet = new MailItemReceiveRequestAllPacket();
        packet.MailBoxCategory = (MailBoxCategory)tabContainer.selectedTabbuttonIndex;
        // Stores the category so the confirm clears that same category; this request has no
        // failure callback.
        m_allRecieveCategory = packet.MailBoxCategory;
        PacketBoomerangForGameServer<MailItemReceiveRequestAllPacket, MailItemReceiveAllConfirmPacket> task = new PacketBoomerangForGameServer<MailItemReceiveRequestAllPacket, MailItemReceiveAllConfirmPacket>(packet);
        StartCoroutine(task.Go(this, RecieveAllMailsConfirmPacket, true, null));
    }

    private void RecieveAllMailsConfirmPacket(MailItemReceiveAllConfirmPacket packet)
    {
        if (packet.IsSuccess == true)
        {
            m_rewardElements.Clear();
            // Empties the list that MailBoxManager.Get returns for the requested category before
            // the tab is reloaded at the end.
            List<MailBoxInfo> categoryMails = Engine.Instance.MailBoxManager.Get(m_allRecieveCategory);
            categoryMails.Clear();

            // Uses the same difference rule as the single receive, but here a ticket gain is
            // queued whatever tab is selected.
            long netGold = packet.Gold.RawValue - Engine.Instance.InventoryManager.CurrentGold.RawValue;
            long netGem = packet.Gem.RawValue - Engine.Instance.InventoryManager.CurrentGem.RawValue;
            int netAkkad = packet.Akkad - Engine.Instance.InventoryManager.CurrentAkkad;
            int netHonor = packet.HonorPoint - Engine.Instance.InventoryManager.CurrentHonor;
            int netTicket = packet.TicketCount - Engine.Instance.TicketManager.GetTicketCount(TicketType.PVE);
            if (netGold > 0)
            {
                m_rewardElements.Enqueue(new RewardInfo(RewardType.Gold, (int)netGold));
            }

            if (netGem > 0)
            {
                m_rewardElements.Enqueue(new RewardInfo(RewardType.Gem, (int)netGem));
            }

            if (netHonor > 0)
            {
                m_rewardElements.Enqueue(new RewardInfo(RewardType.Honor, netHonor));
            }

            if (netAkkad > 0)
            {
                m_rewardElements.Enqueue(new RewardInfo(RewardType.Akkad, netAkkad));
            }

            if (netTicket > 0)
            {
                m_rewardElements.Enqueue(new RewardInfo(RewardType.RewardTicketCount, netTicket));
            }

            ShowReward();

            Engine.Instance.InventoryManager.CurrentGold = packet.Gold;
            Engine.Instance.InventoryManager.CurrentGem = packet.Gem;
            Engine.Instance.InventoryManager.CurrentHonor = packet.HonorPoint;
            Engine.Instance.InventoryManager.CurrentAkkad = packet.Akkad;

            // The PVE ticket state is replaced from the packet on every successful receive-all.
            TicketInfo currentTicketInfo = new TicketInfo();
            currentTicketInfo.TicketType = TicketType.PVE;
            currentTicketInfo.TicketCount = packet.TicketCount;
            currentTicketInfo.RemainSec = packet.RemainTime;
            Engine.Instance.TicketManager.Set(currentTicketInfo.TicketType, currentTicketInfo);

            // RefreshRenderers runs on the old list; the list is then reloaded, sorted and
            // redrawn, and setData refreshes the empty state again.
            RefreshRenderers();
            m_mailInfos = mailboxManager.Get((MailBoxCategory)tabContainer.selectedTabbuttonIndex);
            m_mailInfos.Sort(CompareMailBoxInfo);
            setData(m_mailInfos.ToArray());
        }
        else
        {
            Engine.Instance.UIContainer.CreateNoticeDialog(NoticeType.OK, UIStringDatas.GetStringData(UIStringDatas.StringData.Failed),
                UIStringDatas.GetStringData(UIStringDatas.StringData.Confirm), UIStringDatas.GetStringData(UIStringDatas.StringData.MailAllReceiveFailed), null, -1.0f, string.Empty, true);
        }
    }

    /// <summary>
    /// Shows one queued notice and subscribes itself to that notice's DestroyComplete, so the
    /// notices chain until the queue is empty. For example, gold and gem gains show gold first,
    /// then gem once the gold notice closes.
    /// </summary>
    private void ShowReward()
    {
        if (m_rewardElements.Count == 0)
        {
            return;
        }

        RewardInfo info = m_rewardElements.Dequeue();
        NoticeWindow window = Engine.Instance.UIContainer.CreateRewardNotice(info);
        window.DestroyComplete += ShowReward;
    }

    private void selfDestroyDialog()
    {
        // Runs as the fade-out tween's finish message and also from DisposeImplement; it reports
        // the close before the GameObject is destroyed.
        if (dialogShow != null)
        {
            dialogShow(false);
        }

        Destroy(gameObject);
    }

    protected override void DisposeImplement()
    {
        selfDestroyDialog();
        Engine.CullingMask(true);
    }

    #endregion

    public void ShowMailBox()
    {
        NewMailRequestPacket packet = new NewMailRequestPacket();

        PacketBoomerangForGameServer<NewMailRequestPacket, NewMailConfirmPacket> task = new PacketBoomerangForGameServer<NewMailRequestPacket, NewMailConfirmPacket>(packet);
        // CreateMailBox handles the reply.
        StartCoroutine(task.Go(this, CreateMailBox, true, null));
    }

    private void CreateMailBox(NewMailConfirmPacket packet)
    {
        // The cooldown and tab redraw run even when IsSuccess is false, so a failed refresh still
        // shows the manager's current list and still starts the 10-second wait.
        if (packet.IsSuccess == true)
        {
            Engine.Instance.MailBoxManager.Refresh(packet.MailBoxInfos);
        }
        m_refreshButtonCooltime = m_refreshStateTime;
        m_timeChecker = 1f;
        tabButtonChange(tabContainer.selectedTabbuttonIndex);
        AttendEventHelper.UpdatePurchaseInfo(packet.PurchaseAttendInfos);
    }

    /// <summary>
    /// 실패에 대한 부분을 처리해준다.
    /// </summary>
    /// <param name="packet"></param>
    private void OnFailPacketReceive(PacketBoomerangResult packet)
    {
        // Clears the pending MailNO and hides the dimmer.
        m_receiveMailBoxIndex = -1;
        DisableDimmer();
    }

    /// <summary>
    /// Send Packet to Select item
    /// </summary>
    public void SendItemSelectedPacket(ItemType selectedType)
    {
        Engine.Instance.UIContainer.BlockScreen(false, 3);

        ItemSelectedRequestPacket packet = new ItemSelectedRequestPacket();
        // Uses the MailNO stored when the mail was clicked, and passes its own failure strings to
        // the request.
        packet.MailNO = m_receiveMailBoxIndex;
        packet.ItemType = selectedType;

        PacketBoomerangForGameServer<ItemSelectedRequestPacket, ItemSelectedConfirmPacket> task = new PacketBoomerangForGameServer<ItemSelectedRequestPacket, ItemSelectedConfirmPacket>(packet, UIStringDatas.GetStringData(UIStringDatas.StringData.ServerConnectingFailed),
            UIStringDatas.GetStringData(UIStringDatas.StringData.ServerNotResponse), UIStringDatas.GetStringData(UIStringDatas.StringData.Failed));
        StartCoroutine(task.Go(this, ReceiveItemSelectedPacket, true, FailItemSelectedPacket));
    }

    /// <summary>
    /// Receive packet to select item
    /// </summary>
    /// <param name="packet"></param>
    public void ReceiveItemSelectedPacket(ItemSelectedConfirmPacket packet)
    {
        // The dimmer is hidden before the result is checked; on success the row is removed by the
        // stored MailNO.
        Engine.Instance.UIContainer.DisableDimmer();
        if (packet.IsSuccess == true)
        {
            InventoryManager inventoryManager = Engine.Instance.InventoryManager;

            // Same depth rule as the single receive: 50 above the scroll view parent's panel, or 0
            // before the scroll view is cached.
            int parentScrollViewDepth = m_scrollViewTarget != null ? m_scrollViewTarget.transform.parent.GetComponent<UIPanel>().depth + 50 : 0;

            if (packet.InventoryItem != null)
            {
                inventoryManager.AddOrAppendItem(packet.InventoryItem, false, false);
                Engine.Instance.UIContainer.CreateItemBuyResultDialog(packet.InventoryItem, UIDefines.ItemRecieveType.Reward, null, -1, PurchaseType.MailItem, -1, parentScrollViewDepth);
            }

            RemoveRenderer(m_receiveMailBoxIndex);
        }
        else
        {
            Debug.Log("ItemSelectedConfirmPacket : Success : false");
        }
    }

    /// <summary>
    /// Receive fail packet to select item
    /// </summary>
    /// <param name="packet"></param>
    public void FailItemSelectedPacket(PacketBoomerangResult packet)
    {
        Engine.Instance.UIContainer.DisableDimmer();
        // Only hides the dimmer and logs; the stored MailNO is kept.
        Debug.Log("ItemSelectedConfirmPacket : Fail");
    }

    private void DisableDimmer()
    {
        // Hides the dimmer only when UIContainer currently exposes one.
        if (Engine.Instance.UIContainer.GetDimmer != null)
        {
            Engine.Instance.UIContainer.GetDimmer.gameObject.SetActive(false);
        }
    }
}
