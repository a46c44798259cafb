// Stand-in for the chat server: the start program; listens on 127.0.0.1 (or the address given) for channels 1-999.
using System;
using System.Net;
using System.Threading;

namespace ChatServer
{
	public static class Program
	{
		public static void Main(string[] args)
		{
			Relay relay = new Relay();
			relay.Start(args.Length > 0 ? IPAddress.Parse(args[0]) : IPAddress.Loopback, 1, 999);
			Console.WriteLine("chat server: " + relay.Channels.Count + " channels, ports " + (Relay.PortBase + 1) + "-" + (Relay.PortBase + 999));
			Thread.Sleep(Timeout.Infinite);
		}
	}
}
