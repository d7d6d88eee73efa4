using ServerLibrary.Packets;
using UnityEngine;

namespace Assets.Script.Engine
{
	/// <summary>
	/// The game's singleton: it holds the UI container, the managers, the player's state and the
	/// connection to the game server. The start creates it once the player has logged in.
	/// </summary>
	public class Engine : MonoBehaviour, IEngine
	{
		public static Engine Instance { get; private set; }

		public static bool GuestLoginMode;

		public static LoginConfirmPacket.ServerTypeEnum ServerType;

		[SerializeField]
		private UIContainer m_uiContainer;
		[SerializeField]
		private DataManager m_dataManager;

		public UIContainer UIContainer { get { return m_uiContainer; } }
		public DataManager DataManager { get { return m_dataManager; } }

		private INetwork m_network;

		/// <summary>
		/// The connection to the game server. The host hands the Engine its network; the Engine
		/// connects it to the address and port in Config.
		/// </summary>
		public INetwork Network
		{
			get { return m_network; }
			set
			{
				m_network = value;
				if (m_network != null)
					m_network.Connect(Config.ServerURL, Config.ServerPort);
			}
		}

		public float UnscaledDeltaTime { get { return Time.unscaledDeltaTime; } }

		public readonly MailBoxManager MailBoxManager = new MailBoxManager();
		public readonly InventoryManager InventoryManager = new InventoryManager();
		public readonly TicketManager TicketManager = new TicketManager();
		public readonly ShopDataManager ShopDataManager = new ShopDataManager();
		public readonly EventInfoManager EventInfoManager = new EventInfoManager();
		public readonly GuildManager GuildManager = new GuildManager();
		public readonly TreasureChestManager TreasureChestManager = new TreasureChestManager();
		public readonly ContentsLogicManager ContentsLogicManager = new ContentsLogicManager();
		public readonly MissionManager MissionManager = new MissionManager();
		public readonly FriendsManager FriendsManager = new FriendsManager();
		public readonly DispatchManager DispatchManager = new DispatchManager();

		public readonly PlayerInfo PlayerInfo = new PlayerInfo();
		public readonly Player Player = new Player();

		public AuthorizeConfirmPacket.AttendInfo[] PurchaseAttendInfos { get; set; }

		public AutoGameMode AutoGameMode { get; set; }
		public CombatType CombatType { get; set; }
		public MapID MapID { get; set; }
		public int VillageID { get; set; }

		private const float NoticeTime = 1.5f;

		private void Awake()
		{
			Instance = this;
		}

		/// <summary>
		/// What the world camera draws: everything, or nothing while a full-screen dialog covers it.
		/// </summary>
		public static int WorldCullingMask = ~0;

		public static void CullingMask(bool enable)
		{
			WorldCullingMask = enable ? ~0 : 0;
		}

		/// <summary>
		/// The battle goes on to the map: it becomes the current map, and its combat type the
		/// current one. The stand-in engine has no scenes to load.
		/// </summary>
		public void LoadCombatLevel(MapID mapID)
		{
			MapID = mapID;
			CombatType = MapTable.Get(mapID).CombatType;
		}

		public void CreateNotice(bool isTop, string text)
		{
			UIContainer.CreateNotice(isTop, text, null, string.Empty, NoticeWindow.CloseType.Timer, NoticeTime);
		}
	}
}
