/*
 * Runs an in-app purchase as a persistent singleton. CashBuyProcess first asks the game server to
 * start the purchase, then runs the store purchase. After that it sends an end request whose
 * confirmation delivers the rewards. The end request goes through a Retryer, which sends it at
 * once and again on each later Try until its count is used up. OnFail decides whether retrying
 * stays possible and calls Try from its dialog's OK action. On a successful end, rewards are shown
 * one dialog at a time through a queue held in fields.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Assets.Script;
using Assets.Script.Engine;
using Assets.Script.AccountBonus;
using GameClientClassLibrary;
using ServerLibrary.Packets;
using UnityEngine;
using EventHandler = Assets.Script.EventHandler;

public class CashBuyer : MonoBehaviour
{
    private static CashBuyer instance = null;
    /// <summary>
    /// Created on first access, on a new GameObject kept across scene loads; later accesses return
    /// the same component.
    /// </summary>
    public static CashBuyer Instance
    {
        get
        {
            if (instance != null)
                return instance;

            var go = new GameObject();
            go.name = typeof(CashBuyer).ToString();

            DontDestroyOnLoad(go);
            instance = go.AddComponent<CashBuyer>();
            instance.Initialize();

            return instance;
        }
    }

    public class ProcessingState
    {
        public bool IsProcessing;
        public string LastTransactionId;
    }

    public Action OnAllRewardProcessComplete;
    private Action OnReceiveComplete;

    private Retryer retryer;

    public void Start()
    {
        // When two or more CashBuyer components exist at Start, this component destroys itself and
        // logs an error.
        if (FindObjectsOfType<CashBuyer>().Count() >= 2)
        {
            Destroy(this);
            Debug.LogError("CashBuyer is singleton. Can't be used for AddComponent on editor");
        }
    }

    private void Initialize()
    {
    }

    private void OnDestroy()
    {
        // Detaches the purchase callback from Purchaser when this component is destroyed.
        Purchaser.Instance.PurchaseCallback = null;
    }

    public void CashBuyProcess(int shopTableID, Action onReceiveComplete = null)
    {
        AnalyticsSingleton.Instance.InitLogEventPurchaseWith(shopTableID);
        Engine.Instance.UIContainer.ShowLoadingWaitingDialogForPurchaseIAP(true);

        try
        {
            // Stored in a field, so a new purchase replaces the callback of any earlier one;
            // OnSuccess invokes it.
            OnReceiveComplete = onReceiveComplete;

            var productID = string.Empty;
            var shopItem = Engine.Instance.ShopDataManager.GetShopItem(shopTableID);
            productID = shopItem.Info.GetProductID();
            Util.DevLog("CashBuyProcess Start ProductID : " + productID);
            var packet = new IAPStartRequestPacket(shopTableID);

            EventInfoManager.Element eventInfo;
            // Whether an event entry exists for this shop id sets IsEventGoods on the start
            // request.
            packet.IsEventGoods = Engine.Instance.EventInfoManager.FindShopEventInfo(shopTableID, out eventInfo);

            var boomerang = new PacketBoomerangForGameServer<IAPStartRequestPacket, IAPStartConfirmPacket>(packet);

            Action<IAPStartConfirmPacket> successAction = p =>
            {
                // The end request is sent whatever the store result is, through the retryer; the
                // success flag only changes the failure message.
                AnalyticsSingleton.Instance.PurchaseTelraNix(productID, success =>
                {
                    OnPurchaseResponse(productID, success);
                });
            };

            // If the start request fails, the flow ends here: no store purchase or end request
            // happens, and a generic failure notice is shown.
            Action<PacketBoomerangResult> failAction = (PacketBoomerangResult result) =>
            {
                Engine.Instance.UIContainer.ShowLoadingWaitingDialogForPurchaseIAP(false);
                CreateDialog(UIStringDatas.GetStringData(UIStringDatas.StringData.CashBuyerFailed));
            };

            StartCoroutine(boomerang.Go(this, successAction, false, failAction, false));
        }
        catch (Exception)
        {
            Engine.Instance.UIContainer.ShowLoadingWaitingDialogForPurchaseIAP(false);
            throw;
        }
    }

    /// <summary>
    /// isBuiligSuccess is the store result; it only decides which message OnFail shows.
    /// </summary>
    private void EndProcess(string productId, bool isBuiligSuccess = true)
    {
        var packet = new IAPEndRequest2Packet();
        var boomerang = new PacketBoomerangForGameServer<IAPEndRequest2Packet, IAPEndConfirm2Packet>(packet);

        Action<IAPEndConfirm2Packet> successAction = p =>
        {
            OnSuccess(p, productId);
        };

        Action<PacketBoomerangResult> failAction = r =>
        {
            OnFail(r, productId, boomerang, isBuiligSuccess);
        };

        StartCoroutine(boomerang.Go(this, successAction, false, failAction, false));
    }

    private void OnPurchaseResponse(string productId, bool isBuiligSuccess)
    {
        // Each store response replaces retryer, and constructing it sends the first end request
        // immediately.
        retryer = new Retryer(() =>
        {
            EndProcess(productId, isBuiligSuccess);
        });
    }

    public void ProcessPendingPurchase()
    {
    }

    private void OnSuccess(IAPEndConfirm2Packet packet, string productId)
    {
        Engine.Instance.UIContainer.ShowLoadingWaitingDialogForPurchaseIAP(false);
        // When the server reports IsSuccess as false, nothing is granted or shown and only the log
        // line runs.
        if (packet.IsSuccess)
        {
            // The result product is applied before the dialogs open. OnReceiveComplete then runs
            // right away, not after the reward dialogs close, while OnAllRewardProcessComplete
            // waits for the last dialog.
            ShopDataManager.ProcessShopResultProduct(packet._ShopResultProduct);
            OpenBuyResultDialog1by1(packet._ShopTableID, packet._ShopResultProduct, () =>
            {
                if (OnAllRewardProcessComplete != null)
                    OnAllRewardProcessComplete();
                Engine.Instance.UIContainer.ShowLoadingWaitingDialogForRecoverIAP(false);
            });
            if (OnReceiveComplete != null)
                OnReceiveComplete();
            AttendEventHelper.UpdatePurchaseInfo(packet._ShopResultProduct.PurchaseAttendInfos);
        }
        Util.DevLogFormat("IAPEndConfirmPacket success {0}", productId);
    }

    private void OpenBuyResultDialog1by1(int shopTableId, ShopResultProduct resultProduct, Action onComplete)
    {
        var shopItem = Engine.Instance.ShopDataManager.GetShopItem(shopTableId);
        // A missing shop item still lets the rewards show, with an empty name, PurchaseType.None
        // and price 0.
        var shopItemName = shopItem != null ? shopItem.Info.NameText : string.Empty;
        var purchaseType = shopItem != null ? shopItem.Info.PurchaseType : PurchaseType.None;
        var purchaseValue = shopItem != null ? shopItem.Info.Price : 0;

        var rewardGold = resultProduct.RewardGold.RawValue;
        var rewardGem = resultProduct.RewardGem.RawValue;
        var rewardHonor = resultProduct.RewardHonorPoint;
        var rewardTicket = resultProduct.RewardTicketCount;

        // Only positive currency amounts are queued, in the fixed order gold, gem, honor, ticket;
        // each becomes one dialog in OpenNextBuyResultDialog.
        if (rewardGold > 0)
            buyResultQItemInfos.Enqueue(new RewardInfo(RewardType.Gold, (int)rewardGold));
        if (rewardGem > 0)
            buyResultQItemInfos.Enqueue(new RewardInfo(RewardType.Gem, (int)rewardGem));
        if (rewardHonor > 0)
            buyResultQItemInfos.Enqueue(new RewardInfo(RewardType.Honor, rewardHonor));
        if (rewardTicket > 0)
            buyResultQItemInfos.Enqueue(new RewardInfo(RewardType.RewardTicketCount, rewardTicket));
        // Mail box contents are not queued; only the shop item name is remembered, for one closing
        // notice.
        if (resultProduct.MailBoxInfos != null && resultProduct.MailBoxInfos.Length > 0)
            buyResultQItemNameInMailbox = shopItemName;

        if (resultProduct.InventoryItems != null && resultProduct.InventoryItems.Length > 0)
        {
            var showType = UIDefines.ItemRecieveType.Buy;

            // Item dialogs open directly rather than through the queue: several items get the
            // multi-result dialog, a single item the single-result dialog.
            if (resultProduct.InventoryItems.Length > 1)
            {
                Engine.Instance.UIContainer.CreateItemMultiBuyResultDialog(resultProduct.InventoryItems, null, purchaseType, purchaseValue, shopTableId);
            }
            else if (resultProduct.InventoryItems.Length == 1)
            {
                Engine.Instance.UIContainer.CreateItemBuyResultDialog(resultProduct.InventoryItems[0], showType, null, -1, PurchaseType.None, -1, 0);
            }
        }

        if (resultProduct.StackInventoryItems != null && resultProduct.StackInventoryItems.Length > 0)
        {
            var showType = UIDefines.ItemRecieveType.Buy;

            if (resultProduct.StackInventoryItems.Length == 1)
                Engine.Instance.UIContainer.CreateItemBuyResultDialog(ShopBaseDialog.RecieveStackItemCount(resultProduct.StackInventoryItems[0]), showType);
            else if (resultProduct.StackInventoryItems.Length > 1)
                Engine.Instance.UIContainer.CreateItemMultiBuyResultDialog(ShopBaseDialog.RecieveStackItemCount(resultProduct.StackInventoryItems), null, purchaseType, purchaseValue, shopTableId);
        }

        OpenNextBuyResultDialog(onComplete, shopItemName + " ", shopItem != null ? shopItem.Info.AddMileage : 0);
    }

    private string buyResultQItemNameInMailbox;
    private Queue<RewardInfo> buyResultQItemInfos = new Queue<RewardInfo>();
    /// <summary>
    /// Called again from each dialog's close callback, so dialogs appear one at a time: queued
    /// rewards first, then the mail box notice once, then onComplete. For example, with gold and
    /// gem queued and items in the mail box, the order is gold dialog, gem dialog, mail box notice,
    /// onComplete.
    /// </summary>
    private void OpenNextBuyResultDialog(Action onComplete, string shopItemName, int mileagePoint)
    {
        Action nextCall = () =>
        {
            OpenNextBuyResultDialog(onComplete, shopItemName, mileagePoint);
        };

        if (0 < buyResultQItemInfos.Count)
        {
            var rewardInfo = buyResultQItemInfos.Dequeue();

            if (rewardInfo.RewardType == RewardType.RewardMailBox)
            {
                var noticeWindow = Engine.Instance.UIContainer.CreateRewardNotice(rewardInfo, shopItemName);
                noticeWindow.DestroyComplete = nextCall;
            }
            else
            {
                var reward = Engine.Instance.UIContainer.CreateItemRewardCompleteDialog(GetItemCause.Buy, rewardInfo, shopItemName);
                reward.OnDispose = nextCall;
            }
        }
        else if (!string.IsNullOrEmpty(buyResultQItemNameInMailbox))
        {
            var leftMessage = $"[FFD62C]{buyResultQItemNameInMailbox}[-] ";
            var rightMessage = UIStringDatas.GetStringData(UIStringDatas.StringData.ResultSendToMailBox);

            // Mileage text is appended only for a positive mileage.
            if (mileagePoint > 0)
                rightMessage += UIStringDatas.GetStringData(UIStringDatas.StringData.ShopMilegeCount, new object[] { mileagePoint });
            Engine.Instance.UIContainer.CreateDialog(0, UIStringDatas.GetStringData(UIStringDatas.StringData.Notice), UIStringDatas.GetStringData(UIStringDatas.StringData.Confirm), leftMessage + rightMessage, nextCall, nextCall);
            // Cleared right after the notice opens, so the next call, from its confirm or close
            // action, goes on to onComplete.
            buyResultQItemNameInMailbox = null;
        }
        else if (onComplete != null)
            onComplete();
    }

    private void OnFail(PacketBoomerangResult result, string productId, PacketBoomerangForGameServer<IAPEndRequest2Packet, IAPEndConfirm2Packet> boomerang, bool isBuilingSuccess)
    {
        Util.DevLogFormat("OnFail: result: {0}, boomerang isnull: {1}", result.ToString(), boomerang == null);

        Engine.Instance.UIContainer.ShowLoadingWaitingDialogForPurchaseIAP(false);

        // ConnectionFail and NoResponse keep the retryer, so OK sends the end request again. Fail
        // and any other result drop it, so OK only hides the recovery loading dialog.
        switch (result)
        {
            case PacketBoomerangResult.ConnectionFail:
            case PacketBoomerangResult.NoResponse:
                break;
            case PacketBoomerangResult.Fail:
                retryer = null;
                break;
            default:
                retryer = null;
                break;
        }

        Action okAction = () =>
        {
            // Try returns false once the retryer's attempts are used up; then, as when there is no
            // retryer, the recovery loading dialog is hidden.
            if (retryer == null || (retryer != null && !retryer.Try()))
            {
                Engine.Instance.UIContainer.ShowLoadingWaitingDialogForRecoverIAP(false);
            }
            
        };

        if (boomerang.receivedPacket != null)
        {
            // For either of these message indexes no dialog is shown and the OK action runs at
            // once.
            switch (boomerang.receivedPacket.MessageIndex)
            {
                case 12141:
                case 12142:
                    okAction();
                    return;
            }
        }

        // A failed store purchase shows the generic payment-failure text; otherwise the server's
        // message is shown.
        if (!isBuilingSuccess)
        {
            var message = UIStringDatas.GetStringData(UIStringDatas.StringData.PaymentFail);

            CreateDialog(message, okAction);
        }
        else
        {
            CreateDialog(boomerang.GetMessage(), okAction);
        }

        Util.DevLogFormat("IAPEndConfirmPacket fail {0} {1}", result, productId);
    }

    private void CreateDialog(string info, Action onConfirm = null)
    {
        Engine.Instance.UIContainer.CreateNoticeDialog(NoticeType.OK,
            UIStringDatas.GetStringData(UIStringDatas.StringData.Notice),
            UIStringDatas.GetStringData(UIStringDatas.StringData.Confirm),
            info, onConfirm);
    }

    /// <summary>
    /// Runs the action once from the constructor and once more per Try while attempts remain. With
    /// the default count of 3, the constructor runs it (tried 1) and the first Try runs it (tried
    /// 2) and returns true. The second Try runs it (tried 3) and returns true. The third Try runs
    /// nothing and returns false.
    /// </summary>
    public class Retryer
    {
        private const int DefualtTryCount = 3;

        private readonly int tryCount;
        private readonly Action delegated;
        private readonly IEnumerator task;

        public int tried { get; internal set; }

        public Retryer(Action delegated, int tryCount = DefualtTryCount)
        {
            this.tryCount = tryCount;
            this.delegated = delegated;
            task = Task();
            Try();
        }

        private IEnumerator Task()
        {
            do
            {
                // Each pass increments tried before calling the action and then yields; the loop
                // test runs on the following MoveNext.
                tried++;
                delegated();
                yield return null;
            } while (tried < tryCount);
        }

        public bool Try()
        {
            return task.MoveNext();
        }
    }
}
