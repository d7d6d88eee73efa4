/*
 * Result screen that fills in a battle's outcome for each combat mode and then sends the player
 * back to dungeon selection. Each SetData overload sets the win/lose title, fills one of the two
 * BattleResultArea panels and, for some modes, a PvpSceneRank list. Most overloads also pick the
 * chat channels and schedule the treasure chest display m_time seconds later. Leaving goes through
 * OnExitToLobbyButtonClick, which sends a mission status request; its reply refreshes missions and
 * routes by the engine's CombatType through m_selectDungeon, which Start caches. The proof tower
 * overload stores m_isWin for OnProofTowerNextMapSelect and can keep auto play going through a
 * countdown coroutine.
 */
using UnityEngine;

public class PVPResultScene : MonoBehaviour
{
    public InventoryEquipSlot m_equipSlotPrefeb;
    
    [Header("WinLoseMark")]
    public GameObject m_winImageContainer;
    public GameObject m_loseImageContainer;
    public UISprite m_winStringImg;
    public UISprite m_loseStringImg;
    
    [SerializeField]
    [Header("BattleResultAreas")]
    private BattleResultArea m_battleResultGeneral;
    
    [SerializeField]
    private BattleResultArea m_proofBattleResult;

    [Header("Rank")]
    public PvpSceneRank m_Rank_General;
    public PvpSceneRank m_Rank_EliteRaid;
    public PvpSceneRank m_Rank_Exploration;
    public PvpSceneRank m_Rank_FreeForAll;

    /// <summary>
    /// The overloads hand this callback to the result areas as their exit action. OnButtonClick and
    /// the fallback branch of MissionUpdateRecieve invoke it only after a null check.
    /// </summary>
    public System.Action OnExit;
    
    /// <summary>
    /// Cached in Start and used only by MissionUpdateRecieve, so a mission reply must arrive after
    /// Start has run.
    /// </summary>
    private SelectDungeonAction m_selectDungeon;
    /// <summary>
    /// Only the proof tower overload sets this, and OnProofTowerNextMapSelect reads it to choose
    /// the next or the previous floor.
    /// </summary>
    private bool m_isWin = false;
        
    /// <summary>
    /// Chooses which pair of title sprites SetWinLoseTitle applies.
    /// </summary>
    enum WinLoseType
    {
        Complete,
        Victory,
        Success,
    }

    /// <summary>
    /// Delay in seconds before ShowNewBox runs through Invoke.
    /// </summary>
    public float m_time = 1;
    /// <summary>
    /// The SetData overloads call this by its name string through Invoke, so renaming it silently
    /// stops the chest display.
    /// </summary>
    public void ShowNewBox()
    {
        Assets.Script.Engine.Engine.Instance.TreasureChestManager.ShowNewBox();
    }

    private void Start()
    {
        m_selectDungeon = Assets.Script.Engine.Engine.Instance.ContentsLogicManager.Get<SelectDungeonAction>();
    }

    /// <summary>
    /// Shows exactly one of the two containers and sets both sprite names, so the hidden container
    /// is also up to date. Complete and Success share the same lose sprite. Only the league
    /// overload uses Victory.
    /// </summary>
    private void SetWinLoseTitle(bool isWin, WinLoseType winLoseType)
    {
        m_winImageContainer.SetActive(isWin);
        m_loseImageContainer.SetActive(!isWin);

        if (winLoseType == WinLoseType.Complete)
        {
            m_winStringImg.spriteName = "title_03";
            m_loseStringImg.spriteName = "title_04";

        }
        else if (winLoseType == WinLoseType.Success)
        {
            m_winStringImg.spriteName = "title_05";
            m_loseStringImg.spriteName = "title_04";
        }
        else if (winLoseType == WinLoseType.Victory)
        {
            m_winStringImg.spriteName = "title_01";
            m_loseStringImg.spriteName = "title_02";
        }
    }

    /// <summary>
    /// League PvP result: victory-style title, general area with rank change and honor data,
    /// non-network chat set.
    /// </summary>
    public void SetData(bool isWin, string result, int myLeagueRank, int oldRank, int newRank, long rankScoreOffset, int successiveWin, string time, int honorPoint, int currentLeagueClass, ServerLibrary.Packets.CreatureInfo enemyInfo)
    {
        this.SetWinLoseTitle(isWin, WinLoseType.Victory);
        m_battleResultGeneral.gameObject.SetActive(true);
        m_proofBattleResult.gameObject.SetActive(false);
        m_battleResultGeneral.SetDataLeague(isWin, myLeagueRank, newRank, oldRank, rankScoreOffset, time, honorPoint, successiveWin, currentLeagueClass, enemyInfo, OnExit);

        this.InitChat(false);
        Invoke("ShowNewBox", m_time);
    }
    
    /// <summary>
    /// Infinity tower result. Here isWin only affects the title and is not passed to
    /// SetInfinityData.
    /// </summary>
    public void SetData(bool isWin, int towerLevel, int floor, int honorPoint, GachaResult reward, string time)
    {
        this.SetWinLoseTitle(isWin, WinLoseType.Success);
        m_battleResultGeneral.SetInfinityData(towerLevel, floor, honorPoint, reward, time);

        this.InitChat(false);
        Invoke("ShowNewBox", m_time);
    }
    
    /// <summary>
    /// Daily dungeon result with gold and a single reward, using the non-network chat set.
    /// </summary>
    public void SetData(bool isWin, string spendTime, int getGold, GachaResult reward)
    {
        this.SetWinLoseTitle(isWin, WinLoseType.Success);
        m_battleResultGeneral.gameObject.SetActive(true);
        m_proofBattleResult.gameObject.SetActive(false);
        m_battleResultGeneral.SetDailyData(isWin, spendTime, getGold, reward);

        this.InitChat(false);
        Invoke("ShowNewBox", m_time);
    }
    
    /// <summary>
    /// Abyss/defence result. The rank list gets RequestFriendInvitePacket so each row can send a
    /// friend invite, and the network chat set (with Combat) is used.
    /// </summary>
    public void SetData(bool isWin, string spendTime, long gold, int strategyPoint, int time, int hp, DefenceBattleRewardData[] datas, ServerLibrary.Packets.StackInventoryItem rewardRune)
    {
        m_battleResultGeneral.gameObject.SetActive(true);
        m_proofBattleResult.gameObject.SetActive(false);
        m_battleResultGeneral.SetAbyssData(isWin, spendTime, gold, strategyPoint, hp, rewardRune);

        m_Rank_General.gameObject.SetActive(true);
        m_Rank_General.SetAbyssRankList(datas, RequestFriendInvitePacket);
        
        this.SetWinLoseTitle(isWin, WinLoseType.Success);

        this.InitChat(true);
        Invoke("ShowNewBox", m_time);
    }
    
    /// <summary>
    /// Raid result. The player's own reward is shown only on a win. If the player lost or no entry
    /// is flagged IsMyself, gachaData stays the empty instance created below.
    /// </summary>
    public void SetData(bool isWin, string result, 
        string spendTime,
        ServerLibrary.Packets.Level level,
    ServerLibrary.Packets.Exp totalExp,
    ServerLibrary.Packets.Gold totalGold,
    GachaResult[] gachaResults,
    MultiBattleRewardData[] infos,
        ServerLibrary.Packets.InventoryItem[] inventoryItems )
    {
        m_battleResultGeneral.gameObject.SetActive(true);
        m_proofBattleResult.gameObject.SetActive(false);
        this.SetWinLoseTitle(isWin, WinLoseType.Success);
        GachaData gachaData = new GachaData();
        if (isWin)
        {
            // If several entries were flagged IsMyself, the last one would win because the loop
            // keeps overwriting gachaData.
            for (int i = 0; i < infos.Length; i++)
            {
                if (infos[i].IsMyself == true)
                {
                    gachaData = UIUnitConverter.ItemInfoToGachaRendererData(infos[i].GachaResult);
                }
            }
        }

        m_battleResultGeneral.SetDataRaid(isWin, spendTime, level, totalGold, gachaData, gachaResults, OnExit,inventoryItems);
        
        m_Rank_General.gameObject.SetActive(true);
        m_Rank_General.SetRaidRankList(infos, RequestFriendInvitePacket);

        this.InitChat(true);
        Invoke("ShowNewBox", m_time);
    }
    
    /// <summary>
    /// Elite raid result. Unlike the raid overload, gachaData stays null unless a win has an
    /// IsMyself entry, and the rank panel appears only on a win.
    /// </summary>
    public void SetData(bool isWin, string result,
        string spendTime,
        ServerLibrary.Packets.Level level,
        ServerLibrary.Packets.Exp totalExp,
        ServerLibrary.Packets.Gold totalGold,
        GachaResult[] gachaResults,
        int score,
        int ranking,
        int totalRanking,
        MultiBattleRewardData[] infos,
        long[] scoreList,
        int[] contributionList,
        ServerLibrary.Packets.InventoryItem[] inventoryItems)
    {
        m_battleResultGeneral.gameObject.SetActive(true);
        m_proofBattleResult.gameObject.SetActive(false);
        this.SetWinLoseTitle(isWin, WinLoseType.Success);
        GachaData gachaData = null;
        if (isWin)
        {
            for (int i = 0; i < infos.Length; i++)
            {
                if (infos[i].IsMyself == true)
                {
                    gachaData = UIUnitConverter.ItemInfoToGachaRendererData(infos[i].GachaResult);
                }
            }
            m_Rank_EliteRaid.gameObject.SetActive(true);
            m_Rank_EliteRaid.SetRaidRankList(infos, RequestFriendInvitePacket);
        }

        m_battleResultGeneral.SetDataEliteRaid(isWin, spendTime, level, totalGold, gachaData, gachaResults, score, OnExit, inventoryItems);

        this.InitChat(true);
        Invoke("ShowNewBox", m_time);
    }
    
    /// <summary>
    /// Free-for-all result. The title is always the win container with the Complete sprites,
    /// whatever the standings. The rank list gets no friend invite callback.
    /// </summary>
    public void SetData(MultiBattleResult brt, int KillCount, int MaxSerialKillCount, float RankScore, ServerLibrary.Packets.FreeForAllScore[] AllScores, int BaseHonorPoint, int BonusHonorPoint, int HonorPoint, int TotalUser, int TotalRanking)
    {
        m_battleResultGeneral.gameObject.SetActive(true);
        m_proofBattleResult.gameObject.SetActive(false);
        this.SetWinLoseTitle(true, WinLoseType.Complete);
        
        m_battleResultGeneral.SetFreeForAllData(KillCount, MaxSerialKillCount, RankScore, BaseHonorPoint, BonusHonorPoint, HonorPoint, TotalUser, TotalRanking, OnExit);

        m_Rank_FreeForAll.gameObject.SetActive(true);
        m_Rank_FreeForAll.SetFreeForAllRankList(AllScores);
        
        this.InitChat(false);
        Invoke("ShowNewBox", m_time);
    }
    
    /// <summary>
    /// Proof tower result. It uses the proof area, with the name and level taken from PlayerInfo,
    /// and stores m_isWin. A loss during auto play shows a notice and stops auto play. A win asks
    /// InvalidateAutoGameMode to continue. This overload does not schedule ShowNewBox.
    /// </summary>
    public void SetData(bool isWin, string spendTime, GachaResult[] gachaResults)
    {
        m_isWin = isWin;
        m_battleResultGeneral.gameObject.SetActive(false);
        m_proofBattleResult.gameObject.SetActive(true);
        this.SetWinLoseTitle(isWin, WinLoseType.Success);
        
        m_proofBattleResult.SetProofTowerAllData(
            isWin,
            Assets.Script.Engine.Engine.Instance.PlayerInfo.CreatureName,
            Assets.Script.Engine.Engine.Instance.PlayerInfo.Level,
            spendTime,
            gachaResults,
            OnExit
            );

        this.InitChat(false);

        if (!m_isWin)
        {
            if (Assets.Script.Engine.Engine.Instance.AutoGameMode != AutoGameMode.None)	//증명의 탑 자동플레이 진행중.
            {
                Assets.Script.Engine.Engine.Instance.UIContainer.CreateNoticeDialog(NoticeType.OK,
                    UIStringDatas.GetStringData(UIStringDatas.StringData.Notice),
                    UIStringDatas.GetStringData(UIStringDatas.StringData.Confirm),
                    UIStringDatas.GetStringData(UIStringDatas.StringData.LinkAutoPlayFailed));
                this.StopAutoGame();
            }
        }
        else
        {
            // A zero inventory requirement makes InvalidateAutoGameMode skip its bag-space check,
            // so only the ticket check applies.
            this.InvalidateAutoGameMode(ServerLibrary.Packets.TicketType.PVE, 0);
        }
    }
    
    /// <summary>
    /// 자동진행 끊겼을 때 표시
    /// </summary>
    private void InvalidateAutoGameMode(ServerLibrary.Packets.TicketType ticketType, int requireInventoryCount)
    {
        // Outside auto play there is nothing to continue, so no dialog or coroutine is started.
        if (Assets.Script.Engine.Engine.Instance.AutoGameMode == AutoGameMode.None)
            return;

        var mapId = Assets.Script.Engine.Engine.Instance.MapID;
        var mapInfo = MapTable.Get(mapId);
        // Auto play ends if the current map has no table entry or the tickets run short. For
        // example, SpendTicket 5 with 4 PVE tickets stops here.
        if (mapInfo == null || mapInfo.SpendTicket > Assets.Script.Engine.Engine.Instance.TicketManager.GetTicketCount(ticketType))
        {
            Assets.Script.Engine.Engine.Instance.UIContainer.CreateNoticeDialog(NoticeType.OK,
                UIStringDatas.GetStringData(UIStringDatas.StringData.Notice),
                UIStringDatas.GetStringData(UIStringDatas.StringData.Confirm),
                UIStringDatas.GetStringData(UIStringDatas.StringData.ContinuousBattleFinished));
            this.StopAutoGame();
            return;
        }

        if (requireInventoryCount != 0)
        {
            var totalInventory = Assets.Script.Engine.Engine.Instance.InventoryManager.TotalInventoryCount;
            var usingInventory = Assets.Script.Engine.Engine.Instance.InventoryManager.ItemCountInBag;
            // Free bag slots. For example, 100 total with 98 used leaves 2, which stops auto play
            // when 3 are required.
            var remainInventory = totalInventory - usingInventory;
            if (remainInventory < requireInventoryCount)
            {
                Assets.Script.Engine.Engine.Instance.UIContainer.CreateNoticeDialog(NoticeType.OK,
                    UIStringDatas.GetStringData(UIStringDatas.StringData.Notice),
                    UIStringDatas.GetStringData(UIStringDatas.StringData.Confirm),
                    UIStringDatas.GetStringData(UIStringDatas.StringData.ContinuousBattleFinished));
                this.StopAutoGame();
                return;
            }
        }

        // All checks passed, so a three-second countdown starts that leads into the normal lobby
        // exit path.
        this.StartCoroutine(OnAutoPlayGame(3, mapId, CombatTicketType.None, true));
    }

    /// <summary>
    /// Does nothing when auto play is already off. Resetting AutoGameMode to None also makes a
    /// running OnAutoPlayGame countdown end early without exiting.
    /// </summary>
    private void StopAutoGame()
    {
        if (Assets.Script.Engine.Engine.Instance.AutoGameMode != AutoGameMode.None)
        {
            Assets.Script.Engine.Engine.Instance.AutoGameMode = AutoGameMode.None;
            Assets.Script.Engine.Engine.Instance.UIContainer.AutoPlayProgressDialogDestroy();
        }
    }

    /// <summary>
    /// Waits delayTime seconds of frame time, checking AutoGameMode on every frame so that
    /// StopAutoGame can cancel the wait. At 60 frames per second a 3-second delay takes about 180
    /// frames.
    /// </summary>
    System.Collections.IEnumerator OnAutoPlayGame(float delayTime, ServerLibrary.Packets.MapID mapId, CombatTicketType ticket = CombatTicketType.None, bool serverConnection = true)
    {
        var fTime = 0f;
        while (fTime < delayTime)
        {
            if (Assets.Script.Engine.Engine.Instance.AutoGameMode == AutoGameMode.None)
            {
                break;
            }
            
            fTime += UnityEngine.Time.deltaTime;
            yield return null;
        }

        // The loop adds deltaTime until it reaches delayTime, so on a normal finish fTime ends at
        // or past delayTime; it ends below only when auto play is turned off, which then skips the
        // lobby exit.
        if (fTime >= delayTime)
        {
            OnExitToLobbyButtonClick();
        }
    }

    /// <summary>
    /// Both sets hold four channels. Network games show Combat in place of Village.
    /// </summary>
    private void InitChat(bool isNetworkGame)
    {
        Assets.Script.Engine.ChatType[] chatTypes;
        if (isNetworkGame)
        {
            chatTypes = new Assets.Script.Engine.ChatType[4] {
                Assets.Script.Engine.ChatType.All,
                Assets.Script.Engine.ChatType.Combat,
                Assets.Script.Engine.ChatType.Whisper,
                Assets.Script.Engine.ChatType.Guild
            };
        }
        else
        {
            chatTypes = new Assets.Script.Engine.ChatType[4]
            {
                Assets.Script.Engine.ChatType.All,
                Assets.Script.Engine.ChatType.Village,
                Assets.Script.Engine.ChatType.Whisper,
                Assets.Script.Engine.ChatType.Guild
            };
        }
        Assets.Script.Engine.Engine.Instance.UIContainer.InitChat(chatTypes);
    }


    /// <summary>
    /// Exploration result. The player's contribution is taken from the entry whose NetID matches
    /// PlayerInfo, and it is 0 if there is none. The rank panel with its three localized column
    /// titles and the delayed chest display happen only on a win. This overload does not call
    /// InitChat.
    /// </summary>
    public void SetData(bool isWin, 
        string spendTime, 
        long explorationPoint,  
        int akkad,
        ServerLibrary.Packets.Level level,
        ServerLibrary.Packets.Exp totalExp,
        ServerLibrary.Packets.Gold gold,
        ServerLibrary.Packets.Gem gem,
        int honor,
        ExplorationBattleRewardData[] datas,
        GachaResult[] gachaResults, 
        int mvpAkkad)
    {
        m_battleResultGeneral.gameObject.SetActive(true);
        m_proofBattleResult.gameObject.SetActive(false);
        this.SetWinLoseTitle(isWin, WinLoseType.Complete);
        long ExplorationContributioin = 0;
        // If more than one entry matched, the last match would be kept.
        for(int i = 0; i < datas.Length; ++i)
        {
            if(Assets.Script.Engine.Engine.Instance.PlayerInfo.NetID == datas[i].NetID)
            {
                ExplorationContributioin = datas[i].CurrentContribution;
            }
        }
        m_battleResultGeneral.SetExplorationAllData(isWin,spendTime,explorationPoint,akkad,level,totalExp,gold,gem,honor, gachaResults, mvpAkkad, ExplorationContributioin, OnExit);
        if (isWin)
        {            
            m_Rank_Exploration.gameObject.SetActive(true);
            string[] title = new string[]
            {
                UIStringDatas.GetStringData(UIStringDatas.StringData.ExplorationRankLabel),
                UIStringDatas.GetStringData(UIStringDatas.StringData.ExplorationCharIDLabel),
                UIStringDatas.GetStringData(UIStringDatas.StringData.ExplorationScore)
            };
            m_Rank_Exploration.SetTitle(title);
            m_Rank_Exploration.SetExplorationRankList(datas);
            Invoke("ShowNewBox", m_time);            
        }
    }

    /// <summary>
    /// Calls OnExit directly, skipping the mission update and dungeon routing that
    /// OnExitToLobbyButtonClick performs.
    /// </summary>
    public void OnButtonClick()
    {
        Util.DevLog("실행됐음.");
        if (OnExit != null)
        {
            OnExit();
            
        }
    }

    // It's called in onClick() function of 'Exit To Lobby' button.
    public void OnExitToLobbyButtonClick()
    {
        MissionUpdate();
    }

    /// <summary>
    /// Wraps an empty mission status request in a request/reply helper and runs it as a coroutine
    /// on this component. MissionUpdateRecieve handles the confirm packet.
    /// </summary>
    void MissionUpdate()
    {
        var requestPacket = new ServerLibrary.Packets.MissionStatusUpdateRequestPacket();
        var boomerang = new PacketBoomerangForGameServer<ServerLibrary.Packets.MissionStatusUpdateRequestPacket, ServerLibrary.Packets.MissionStatusUpdateConfirmPacket>(requestPacket);

        this.StartCoroutine(boomerang.Go(this, MissionUpdateRecieve, true, null, false));
    }

    /// <summary>
    /// Merges the updated missions into MissionManager before any screen change. It then opens the
    /// selection screen for the combat type that just ended. Abyss passes the current MapID and
    /// proof tower passes its raw value. Types not listed here fall back to OnExit.
    /// </summary>
    void MissionUpdateRecieve(ServerLibrary.Packets.MissionStatusUpdateConfirmPacket packet)
    {
        var missionList = packet.UpdatedMissions;
        Assets.Script.Engine.Engine.Instance.MissionManager.AppendOrRefreshSyncData(missionList);

        if (Assets.Script.Engine.Engine.Instance.CombatType == CombatType.Defence)
        {
            m_selectDungeon.OnAbyssDungeonInfoDialog(Assets.Script.Engine.Engine.Instance.MapID);
        }
        else if (Assets.Script.Engine.Engine.Instance.CombatType == CombatType.WeekdayDungeon)
        {
            m_selectDungeon.OnWeekDayDungeon();
        }
        else if (Assets.Script.Engine.Engine.Instance.CombatType == CombatType.InfinityTower)
        {
            m_selectDungeon.OnInfinityTowerChoice();
        }
        else if (Assets.Script.Engine.Engine.Instance.CombatType == CombatType.PvPLeague)
        {
            m_selectDungeon.OnPvpLeage();
        }
        else if (Assets.Script.Engine.Engine.Instance.CombatType == CombatType.EliteRaid)
        {
            m_selectDungeon.OnEliteRaid();
        }
        else if (Assets.Script.Engine.Engine.Instance.CombatType == CombatType.Exploration)
        {
            m_selectDungeon.OnExploration();
        }
        else if (Assets.Script.Engine.Engine.Instance.CombatType == CombatType.FreeForAll)
        {
            m_selectDungeon.OnFreeForAll();
        }
        else if (Assets.Script.Engine.Engine.Instance.CombatType == CombatType.ProofTower)
        {
            m_selectDungeon.OnProofTower(Assets.Script.Engine.Engine.Instance.MapID.RawValue);
        }
        else
        {
            if (OnExit != null)
            {
                OnExit();
            }
        }
    }

    public void OnBlackMarketButton()
    {
        Assets.Script.Engine.Engine.Instance.UIContainer.CreateShopDialog(ShopType.BlackMarket, 0);
    }

    /// <summary>
    /// Floor index is the map id minus the tower's start id. For example, start 1000 and map 1003
    /// give floor 3. A win with 3 below maxFloor loads map 1004, and a loss loads 1002. A loss on
    /// floor 0 or a win at maxFloor loads nothing.
    /// </summary>
    public void OnProofTowerNextMapSelect()
    {
        int startMapID = LocalFormulaTable.Get(LocalFormulaDataTitle.ProofTowerStartMapID).Value;
        int maxFloor = LocalFormulaTable.Get(LocalFormulaDataTitle.ProofTowerMaxFloorCount).Value;
        int currentFloor = Assets.Script.Engine.Engine.Instance.MapID.RawValue - startMapID;

        if(m_isWin)
        {
            if(currentFloor < maxFloor)
            {
                int NextMapID = Assets.Script.Engine.Engine.Instance.MapID.RawValue + 1;
                Assets.Script.Engine.Engine.Instance.LoadCombatLevel(new ServerLibrary.Packets.MapID(NextMapID));
            }
        }
        else
        {
            if(currentFloor > 0)
            {
                int LastMapID = Assets.Script.Engine.Engine.Instance.MapID.RawValue - 1;
                Assets.Script.Engine.Engine.Instance.LoadCombatLevel(new ServerLibrary.Packets.MapID(LastMapID));
            }                        
        }
    }

    /// <summary>
    /// Lets the rank lists trigger the invite through a plain callback. The network work runs in
    /// the coroutine below.
    /// </summary>
    void RequestFriendInvitePacket(int listIndex, ServerLibrary.Packets.UserID uid)
    {
        StartCoroutine(RequestFriendInvitePacketCo(listIndex, uid));
    }
    
    /// <summary>
    /// Ends silently for an invalid user id or when the reply is not Success. Only after a
    /// successful reply does it update the friend lists and show a confirmation notice.
    /// </summary>
    System.Collections.IEnumerator RequestFriendInvitePacketCo(int listIndex, ServerLibrary.Packets.UserID uid)
    {
        if (uid == ServerLibrary.Packets.UserID.Invalid)
            yield break;
        
        var packet = new ServerLibrary.Packets.FriendInviteRequestPacket()
        {
            InviteUserID = uid,
        };
        var boomerang = new PacketBoomerangForGameServer<ServerLibrary.Packets.FriendInviteRequestPacket, ServerLibrary.Packets.FriendInviteConfirmPacket>(packet);
        // Waits for the request to finish, so Result and receivedPacket can be read afterward.
        yield return StartCoroutine(boomerang.Go(this, null, false, null, true));

        if (boomerang.Result != PacketBoomerangResult.Success)
            yield break;

        // Built with only the UserID set, as the key for removing the entry from the random list.
        // The invited list instead gets the full FriendInfo returned by the server.
        var target = new ServerLibrary.Packets.FriendInfo();
        target.UserID = uid;
        
        Assets.Script.Engine.Engine.Instance.FriendsManager.Remove(Assets.Script.FriendListType.RandomList,new Assets.Script.WarppedFriendInfo(target));
        Assets.Script.Engine.Engine.Instance.FriendsManager.Add(Assets.Script.FriendListType.InvitedFriendList, new Assets.Script.WarppedFriendInfo(boomerang.receivedPacket.FriendInfo));

        Assets.Script.Engine.Engine.Instance.UIContainer.CreateNoticeDialog(NoticeType.OK,
            UIStringDatas.GetStringData(UIStringDatas.StringData.Notice),
            UIStringDatas.GetStringData(UIStringDatas.StringData.Confirm),
            UIStringDatas.GetStringData(UIStringDatas.StringData.SendFriendRequestInResultScene));

    }
}
