// Test helper: one game-server stand-in for the whole run, and a fresh engine, saved data and scene 0 per test.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using UnityEngine;

static class Play
{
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
}
