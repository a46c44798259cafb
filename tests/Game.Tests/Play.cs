// Test helper: one game-server stand-in for the whole run, and a fresh engine, saved data and scene 0 per test.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using Xunit;

static class Play
{
	// The server's clock in tests: nine today, outside the login present's hours (a test moving it puts it back).
	public static readonly Func<DateTime> Morning = () => DateTime.Today.AddHours(9);
	public static readonly GameServer.Server Server = StartServer();

	// Starts the server before any use of Play (without it, only a read of Server would, and Boot would not).
	static Play() {}

	static GameServer.Server StartServer()
	{
		TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		int port = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		GameServer.Server server = new GameServer.Server();
		server.BaseUrl = "http://127.0.0.1:" + port;
		server.Start(port);
		Environment.SetEnvironmentVariable("GAME_SERVER_URL", server.BaseUrl);
		GameServer.Server.Clock = Morning;
		return server;
	}

	// A new data folder stands for a new device; pass the old one to start the same device again.
	public static string Boot(string dataDir = null)
	{
		dataDir = dataDir ?? Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
		Environment.SetEnvironmentVariable("GAME_DATA_DIR", dataDir);
		EngineHost.Reset();
		Runner.Boot();
		return dataDir;
	}

	// The closes of the day's pages that Main.Start opens, as the player clicks them: the daily reward, the chance card (the
	// first one picked) and its page, the item an item card gives, the away report, the PvP list.
	public static readonly string[] DayPages = { "04 - SubUI/DailyRewardPage/close", "04 - SubUI/DayChanceSelect/cards/Card1/back",
		"04 - SubUI/10 - AddItemResult/close", "04 - SubUI/DayChanceSelect/Close", "04 - SubUI/00 - ExpeditionResult/Frame/ok", "04 - SubUI/PvpListPage/close" };

	public static bool Until(Func<bool> done) { return LoginTests.Until(done, 6000); }

	public static bool Shown(string path)
	{
		GameObject go = Runner.Find(path);
		return go != null && go.activeInHierarchy;
	}

	// Shown, and a click reaches it: its collider, if it has one, on (the chance cards' backs are off while dealt and after a pick).
	public static bool Touchable(string path)
	{
		GameObject go = Runner.Find(path);
		Collider collider = go != null ? go.GetComponent<Collider>() : null;
		return go != null && go.activeInHierarchy && (collider == null || collider.enabled);
	}

	public static string Label(string path) { return Runner.Find(path).GetComponent<UILabel>().text; }

	// What the game prints (Debug.Log, the host's lines) while the steps given run.
	public static string Logged(Action steps)
	{
		TextWriter console = Console.Out;
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		try { steps(); }
		finally { Console.SetOut(console); }
		return log.ToString();
	}

	// Every tutorial step behind the player (tutorial_doneIdx, 111 chains), so no tutorial holds the lobby (OpeningTests plays them).
	public static void TutorialsDone(GameServer.Account account)
	{
		account.F["Tutorial_doneIdx"] = System.Text.Json.Nodes.JsonNode.Parse("[" + string.Join(",", System.Linq.Enumerable.Repeat(99, 111)) + "]");
	}

	// A new player (with the progress given), signed in as the title asks (the opening skipped), in the lobby with the starting swordsman.
	// The caller clears GPG_LOCAL_ID when done.
	public static GameServer.Account ToLobby(string name = null, Action<GameServer.Account> progress = null)
	{
		string uid = Guid.NewGuid().ToString("N");
		string param = "{\"req\":800,\"NickName\":\"" + (name ?? "knight" + uid.Substring(0, 6)) + "\",\"UID\":\"" + uid + "\"}";
		Server.Handle(param, GameServer.Server.Stamp(param));
		GameServer.Account account = Server.Accounts.Find(a => a.Uid == uid);
		TutorialsDone(account);
		if (progress != null) progress(account);	// what the player has done before this start
		SignIn(uid);
		Assert.True(Until(() => PlayerData.instance.masterUnitDic.Count == 1 && PlayerData.instance.gold > 0));
		return account;
	}

	// The account's player starts the game on a new device and signs in (the opening skipped) to the lobby; with a nickname,
	// a new player signs up with it at the nickname page, their account's tutorials behind them.
	public static void SignIn(string uid, string nick = null)
	{
		Environment.SetEnvironmentVariable("GPG_LOCAL_ID", uid);
		// As in a new process: the engine's prefabs are new, so ClGlobal puts its animation events in their clips again.
		ClGlobal.initGameData = false;
		Boot();
		Assert.True(Until(() => Shown("LogIn Root/GoogleLoginDesc/confirm")));
		Runner.Click("LogIn Root/GoogleLoginDesc/confirm");
		Assert.True(Until(() => PlayerData.instance.UID == uid));
		Runner.Click("LogIn Root/Pages/lobby/main");
		if (nick != null)
		{
			Assert.True(Until(() => Shown("PlayerData/typingForMobile/submit")));
			Runner.Type("PlayerData/typingForMobile/m_InputName", nick);
			Runner.Click("PlayerData/typingForMobile/submit");
			Assert.True(Until(() => Server.Accounts.Exists(a => a.Uid == uid)));
			TutorialsDone(Server.Accounts.Find(a => a.Uid == uid));
		}
		Assert.True(Until(() => Application.loadedLevelName == "Cutscene" || Application.loadedLevelName == "Main"));
		if (Application.loadedLevelName == "Cutscene")
		{
			Assert.True(Until(() => Shown("CutsceneManager/skip")));
			Runner.Frames(2);
			Runner.Click("CutsceneManager/skip");
		}
		Assert.True(Until(() => Application.loadedLevelName == "Main"));
	}
}
