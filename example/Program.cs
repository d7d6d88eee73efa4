// The example: does Unity's part for the game's first scene and no more. It builds the scene's
// objects as the scene file holds them (tests/BootingScene.cs), serves the patch server's files
// from 127.0.0.1, hands the Engine the game server stand-in, runs frames, passes typed clicks
// ("click <object name>") to the screen and prints what the screen shows after each.
using System;
using System.IO;
using System.Text;
using System.Threading;
using Assets.Script.Engine;
using ServerLibrary.Packets;
using UnityEngine;
using Object = UnityEngine.Object;

public static class Program
{
	private static TextWriter s_screen;
	private static BootingSceneController s_start;

	public static void Main()
	{
		Host.DataRoot = Path.Combine(Path.GetTempPath(), "example-" + Environment.ProcessId);
		s_screen = Console.Out;
		Console.SetOut(TextWriter.Null);
		using (FileServer server = new FileServer())
		{
			// The patch list: every UI bundle is needed at the start (area 0), the world-map areas later.
			StringBuilder patchList = new StringBuilder();
			foreach (UIBundleType bundle in Enum.GetValues(typeof(UIBundleType)))
				patchList.AppendLine(server.Add(bundle.ToString().ToLower(), Encoding.ASCII.GetBytes(bundle.ToString()), 0));
			for (int area = 1; area <= 4; area++)
				patchList.AppendLine(server.Add("worldmap" + area, new byte[4096], area));
			server.Files["patch.txt"] = Encoding.ASCII.GetBytes(patchList.ToString());

			s_start = BootingScene.Build(server.Url);
			s_start.m_engine.Network = SeedGame(s_start.m_engine);
			s_start.gameObject.SetActive(true);
			Run(5);
			Run(20);
			for (string line = Console.In.ReadLine(); line != null && line.Trim() != "quit"; line = Console.In.ReadLine())
			{
				string[] words = line.Trim().Split(' ', 2);
				// Of the objects of that name the newest, as the dialog opened last is the one on top.
				Transform named = words.Length == 2 && words[0] == "click" ? Array.FindLast(Object.FindObjectsOfType<Transform>(), t => t.name == words[1].Trim()) : null;
				GameObject target = named != null ? named.gameObject : null;
				if (target == null || !UICamera.Click(target))
					s_screen.WriteLine("nothing to click: " + line);
				Run(10);
			}
			Host.Quit();
		}
		Directory.Delete(Host.DataRoot, true);
	}

	/// <summary>
	/// The game server stand-in with the shop data's items on sale and a player who has a purse, two
	/// mails, mileage and a bag of eight slots holding six items, and the player's state as the
	/// server's login answer gives it to the client.
	/// </summary>
	private static GameServer SeedGame(Engine engine)
	{
		GameServer game = new GameServer();
		game.Wallet.Gold = engine.InventoryManager.CurrentGold = new Gold(5000);
		game.Wallet.Gem = engine.InventoryManager.CurrentGem = new Gem(120);
		game.Mail.Contents[game.Mail.Send(MailType.Normal, 0).MailNO] = new ServerMailContents { Gold = new Gold(1000) };
		game.Mail.Contents[game.Mail.Send(MailType.Normal, 0).MailNO] = new ServerMailContents { Gem = new Gem(30), TicketCount = 2 };
		engine.MailBoxManager.Refresh(game.Mail.Mails.ToArray());
		game.Shop.Items.AddRange(ShopDataManager.ShopItems.ConvertAll(item => item.Info));
		game.Mileage.Point = 2500;
		ShopDataManager.SetMileageInfo(game.Mileage.Point, game.Mileage.RewardStep);
		engine.InventoryManager.TotalInventoryCount = 8;
		for (int i = 0; i < 6; i++)
		{
			InventoryItem item = new InventoryItem { ItemTableID = new ItemTableID(1001 + i) };
			game.Inventory.Items.Add(item);
			engine.InventoryManager.AddOrAppendItem(item, false, false);
		}

		engine.PlayerInfo.UserName = "Dawn";
		game.CreatureName = engine.PlayerInfo.CreatureName = "Aria";
		engine.PlayerInfo.Level = new Level(12);
		engine.PlayerInfo.Exp = engine.Player.Stat.Exp = 300;
		engine.Player.Stat.NextLevelExp = 1000;
		return game;
	}

	/// <summary>
	/// Runs that many frames of 0.1 s (on while the bundles download), then prints the screen.
	/// </summary>
	private static void Run(int frames)
	{
		string progress = null;
		for (int i = 0; i < frames || (s_start.m_ui.CurrentState == BootingSceneUI.State.ProgressBar && i < 3000); i++)
		{
			Thread.Sleep(10);
			Host.Frame(0.1f);
			if (s_start.m_ui.CurrentState == BootingSceneUI.State.ProgressBar && progress != s_start.m_ui.m_progressPercentLabel.text)
			{
				progress = s_start.m_ui.m_progressPercentLabel.text;
				s_screen.WriteLine(s_start.m_ui.m_loadingStatusLabel.text + " " + progress);
			}
		}

		s_screen.WriteLine(s_start.m_ui.gameObject.activeSelf ? "== booting screen: " + s_start.m_ui.CurrentState : "== the game: Engine started");
		foreach (UILabel label in Object.FindObjectsOfType<UILabel>())
		{
			if (!string.IsNullOrEmpty(label.text))
				s_screen.WriteLine("  " + label.name + ": " + label.text);
		}

		foreach (UIToggle toggle in Object.FindObjectsOfType<UIToggle>())
			s_screen.WriteLine("  [" + (toggle.value ? "x" : " ") + "] " + toggle.name);
		foreach (UIButton button in Object.FindObjectsOfType<UIButton>())
		{
			if (button.isEnabled)
				s_screen.WriteLine("  (" + button.name + ")");
		}

		foreach (Exception e in Host.Exceptions)
			s_screen.WriteLine("  error: " + e.Message);
		Host.Exceptions.Clear();
	}
}
