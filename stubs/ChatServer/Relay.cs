// Stand-in for the chat server: one TCP port a channel (12000 + channel, as ChatSystem connects), relaying each message to the channel's clients, the sender too.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

namespace ChatServer
{
	/// <summary>
	/// A message is framed as ChatSystem.SendChat writes it: its UTF-8 byte count right-aligned in four characters,
	/// then the bytes. Each frame goes on unchanged to every client connected to the same port, the sender too (the
	/// client shows only the lines it receives).
	/// </summary>
	public class Relay
	{
		public const int PortBase = 12000;

		/// <summary>The channels this relay listens on (a port another program holds is left to it).</summary>
		public readonly List<int> Channels = new List<int>();

		readonly List<TcpListener> listeners = new List<TcpListener>();
		readonly Dictionary<int, List<NetworkStream>> clients = new Dictionary<int, List<NetworkStream>>();

		public void Start(IPAddress address, int first, int last)
		{
			for (int channel = first; channel <= last; channel++)
			{
				TcpListener listener = new TcpListener(address, PortBase + channel);
				try { listener.Start(); }
				catch (SocketException) { continue; }
				listeners.Add(listener);
				Channels.Add(channel);
				clients[channel] = new List<NetworkStream>();
				int own = channel;	// the loop's variable has moved on by the time the task runs
				_ = Task.Run(() => Accept(listener, own));	// off the caller's synchronization context
			}
		}

		public void Stop()
		{
			foreach (TcpListener listener in listeners)
				listener.Stop();
			lock (clients)
				foreach (List<NetworkStream> list in clients.Values)
					foreach (NetworkStream stream in list)
						stream.Dispose();
		}

		async Task Accept(TcpListener listener, int channel)
		{
			while (true)
			{
				TcpClient client;
				try { client = await listener.AcceptTcpClientAsync(); }
				catch (Exception) { return; }
				NetworkStream stream = client.GetStream();
				lock (clients)
					clients[channel].Add(stream);
				_ = Task.Run(() => Serve(channel, client, stream));
			}
		}

		async Task Serve(int channel, TcpClient client, NetworkStream stream)
		{
			byte[] header = new byte[4];
			try
			{
				while (true)
				{
					await stream.ReadExactlyAsync(header, 0, 4);
					int length;
					if (!int.TryParse(Encoding.ASCII.GetString(header).Trim(), out length) || length < 0)
						break;
					byte[] frame = new byte[4 + length];
					Buffer.BlockCopy(header, 0, frame, 0, 4);
					await stream.ReadExactlyAsync(frame, 4, length);
					List<NetworkStream> all;
					lock (clients)
						all = new List<NetworkStream>(clients[channel]);
					foreach (NetworkStream target in all)
					{
						try { await target.WriteAsync(frame, 0, frame.Length); }
						catch (Exception) { }
					}
				}
			}
			catch (Exception) { }
			lock (clients)
				clients[channel].Remove(stream);
			client.Dispose();
		}
	}
}
