// Stand-in for the game server (account, app and billing addresses): the start program of the local stand-in.
using System;
using System.Threading;

namespace GameServer
{
	public static class Program
	{
		public static void Main(string[] args)
		{
			string text = args.Length > 0 ? args[0] : Environment.GetEnvironmentVariable("GAME_SERVER_PORT");
			int port;
			if (!int.TryParse(text, out port))
				port = 5080;
			Server server = new Server();
			server.Start(port);
			Console.WriteLine("game server on " + server.BaseUrl);
			string line;
			while ((line = Console.ReadLine()) != null)
				Console.WriteLine(server.Command(line));
			Thread.Sleep(Timeout.Infinite);
		}
	}
}
