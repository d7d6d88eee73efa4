/*
 * Opens dialogs for UIContainer from asset bundles. Each method asks m_bundleLoader to load a
 * dialog type under a bundle key. Inside the loader's callback, it passes the caller's data and
 * callbacks into the loaded dialog. Several dialogs get CreateShopDialog as the handler for their
 * shop request, so a shop can be opened from inside them. The mail box dialog also coordinates its
 * modal depth with a cached shop dialog. NarrativeContents is a plain holder for one narration
 * step's text, timing and end callback.
 */
using System;
using Assets.Script;
using Assets.Script.AccountBonus;
using Assets.Script.AssetBundles;
using Assets.Script.Common;
using Assets.Script.Engine;
using Assets.Script.Equipment;
using Assets.Script.Equipment.Runestone;
using Assets.Script.HumanResources;
using Assets.Script.MiniGame;
using Assets.Script.Scene;
using Assets.Script.StateMachine;
using GameClientClassLibrary;
using ServerLibrary;
using ServerLibrary.Packets;
using ServerLibrary.Packets.Cheat;
using UnityEngine;
using Social = Assets.Script.Social;

public partial class UIContainer : MonoBehaviour
{
    public void CreateQuestMapDialog()
    {
        // MainWorldMap uses the main world-map bundle; every other display type falls back to the
        // extra bundle.
        WorldMapDisplayType mapType = WorldMapCategorySelector.NowShowType.MapDisplayType;
        UIBundleType assetBundleType = (mapType == WorldMapDisplayType.MainWorldMap ? UIBundleType.WorldMapDialog_Main : UIBundleType.WorldMapDialog_Extra);

        // The dialog is loaded with an empty callback, so this method passes it no data.
        m_bundleLoader.OnLoadFromAssetBundle<QuestMapDialog>(assetBundleType, dialog => { });
    }

    public void RoyalRankSkillSelectDialog(RoyalRankInfo info, Action<int> onSelect)
    {
        m_bundleLoader.OnLoadFromAssetBundle<RoyalRankSkillSelectDialog>(UIBundleType.MissionDialogs_RoyalRankSkillSelectDialog, dialog =>
        {
            dialog.SetData(info, onSelect);
        });
    }

    public void CreateStorageDialog(Action<bool> systemDialog, Action<int> shopDialog, Action onClose = null)
    {
        m_bundleLoader.OnLoadFromAssetBundle<StorageDialog>(UIBundleType.StorageDialog, dialog =>
        {
            // Each call subscribes to the newly loaded dialog's events; a null onClose adds
            // nothing, since combining a delegate with null leaves the event unchanged.
            dialog.ShowSystemDialog += systemDialog;
            dialog.ShowShopDialog += shopDialog;
            dialog.OnDispose += onClose;
        });
    }

    public void CreateFriendsListDialog(int startTabIndex, Action<FriendsListDialog> onLoadComplete)
    {
        m_bundleLoader.OnLoadFromAssetBundle<FriendsListDialog>(UIBundleType.FriendsListDialog, dialog =>
        {
            // startTabIndex is set before onLoadComplete runs, so the caller receives the dialog
            // with it already in place; onLoadComplete is optional.
            dialog.startTabIndex = startTabIndex;
            dialog.ShowShopDialog += CreateShopDialog;
            if (onLoadComplete != null)
                onLoadComplete(dialog);
        });
    }
    
    public void CreateSkillDialog()
    {
        m_bundleLoader.OnLoadFromAssetBundle<SkillDialog>(UIBundleType.SkillDialog, dialog =>
        {
            dialog.ShowShopDialog += CreateShopDialog;
        });
    }

    public void CreateMailBoxDialog(Action returnFunc = null, Action<int> showShopDialog = null)
    {
        m_bundleLoader.OnLoadFromAssetBundle<MailBoxDialog>(UIBundleType.MailBoxDialog, dialog =>
        {
            // shopDialog stays null when no ShopDialog is cached; both the close handler and
            // SwapModalDepth receive that value as is.
            ShopDialog shopDialog = null;
            m_bundleLoader.GetCashedDialog(UIBundleType.ShopDialog, out shopDialog);
            // On close, the caller's returnFunc runs first, then the cached shop dialog, if there
            // is one, gets ResetDepth.
            dialog.OnClose = () =>
            {
                if (returnFunc != null)
                    returnFunc();
                if (shopDialog != null)
                    shopDialog.ResetDepth();
            };
            dialog.SetShopDialog(CreateShopDialog);
            // Runs after OnClose is wired, with the mail box and the cached shop dialog as the
            // pair passed to SwapModalDepth.
            SwapModalDepth(dialog, shopDialog);
        });
    }

    public void CreateRoomDialog(bool onVillage, MapID mapID, Action endActionEvent = null, Action<Action> onInventory = null, WorldMapDialog worldmapDialog = null, int remainExtinctTicket = -1, int maxExtinctTicket = -1, int accumulatedExtinctGemIndex = -1)
    {
        m_bundleLoader.OnLoadFromAssetBundle<CreateRoomDialog>(UIBundleType.CreateRoomDialog, dialog =>
        {
            // The three extinct-ticket values default to -1 and are forwarded unchanged, together
            // with CreateShopDialog as the shop opener.
            dialog.setData(onVillage, mapID, endActionEvent, CreateShopDialog, onInventory, worldmapDialog, remainExtinctTicket, maxExtinctTicket, accumulatedExtinctGemIndex);
        });
    }
    public void CreateGameModeDialog(Action<int> goShop)
    {
        m_bundleLoader.OnLoadFromAssetBundle<ChallengeDialog>(UIBundleType.ChallengeDialog, dialog =>
        {
            // A caller-supplied goShop replaces the default CreateShopDialog handler, so exactly
            // one of the two is subscribed.
            if (goShop == null)
                dialog.ShowShopDialog += CreateShopDialog;
            else
                dialog.ShowShopDialog += goShop;
        });
    }
    public void CreateInviteMemberDialog(bool bJoinGuild = false)
    {
        // Same dialog class as CreateInviteGuildMemberDialog, but loaded from a different bundle
        // and set up through the bool overload of SetData.
        m_bundleLoader.OnLoadFromAssetBundle<InviteMemberDialog>(UIBundleType.InviteMemberDialog, dialog =>
        {
            dialog.SetData(bJoinGuild);
        });
    }

    public void CreateInviteGuildMemberDialog(string[] creatureName = null)
    {
        // A null creatureName is forwarded as is to the string-array SetData overload.
        m_bundleLoader.OnLoadFromAssetBundle<InviteMemberDialog>(UIBundleType.InviteGuildMemberDialog, dialog =>
        {
            dialog.SetData(creatureName);
        });
    }

    public void CreateDivisionDownloadDialog(Action onUIReflash)
    {
        m_bundleLoader.OnLoadFromAssetBundle<DivisionDownloadDialog>(UIBundleType.DivisionDownloadDialog, dialog =>
        {
            dialog.SetData(onUIReflash);
        });
    }
    public DivisionDownloadNoticeDialog CreateDivisionDownloadNoticeDialog(Action onQueryAbort, Func<float> onGetProgressBar, Func<string> onGetProgressBarDesc, Func<string> onGetDesc)
    {
        // notice is assigned only inside the load callback, so the returned value is the dialog
        // only if the loader runs the callback before OnLoadFromAssetBundle returns; otherwise
        // null is returned.
        DivisionDownloadNoticeDialog notice = null;
        m_bundleLoader.OnLoadFromAssetBundle<DivisionDownloadNoticeDialog>(UIBundleType.DivisionDownloadNoticeDialog, dialog =>
        {
            dialog.SetData(onQueryAbort, onGetProgressBar, onGetProgressBarDesc, onGetDesc);
            notice = dialog;
        });
        return notice;
    }

    /// <summary>
    /// Carries one narration step; the constructor sets every field except pause, which keeps its
    /// initializer value of false.
    /// </summary>
    public class NarrativeContents
    {
        public string narratorImgUrl = null;
        public string npcName = null;
        public string narrativeStr = null;
        public bool skipButtonEnabled = false;
        public bool interfaceHide = false;
        /// <summary>
        /// The -1 initializer is always replaced by the value the constructor receives.
        /// </summary>
        public float lifeTime = -1f;
        public float buttonActiveTime = 0;
        public bool pause = false;
        public Action onEnd;

        public NarrativeContents(
            string _narratorImgUrl,
            string _npcName,
            string _narrativeStr,
            bool _skipButtonEnabled,
            bool _intefaceHide,
            float _lifeTime,
            float _buttonActiveTime,
            Action _onEnd)
        {
            narratorImgUrl = _narratorImgUrl;
            npcName = _npcName;
            narrativeStr = _narrativeStr;
            skipButtonEnabled = _skipButtonEnabled;
            interfaceHide = _intefaceHide;
            lifeTime = _lifeTime;
            buttonActiveTime = _buttonActiveTime;
            onEnd = _onEnd;
        }
    }
}
