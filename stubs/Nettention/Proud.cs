// Stand-in for the ProudNet client library: messages, and a client and server that exchange them
// over TCP on this machine. Each message on the wire is [int32 length][uint16 id][bytes]; after
// handling each message the server sends an empty acknowledgement (id 0), so the client knows
// when everything it sent has been answered.
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace Nettention.Proud
{
	/// <summary>The id of a remote method call (a packet type).</summary>
	public enum RmiID : ushort
	{
		None = 0,
	}

	/// <summary>A packet: its id and its bytes.</summary>
	public class Message
	{
		public RmiID id;
		public byte[] data = new byte[0];

		internal static void Write(Stream stream, Message m)
		{
			var buffer = new byte[6 + m.data.Length];
			BitConverter.GetBytes(m.data.Length).CopyTo(buffer, 0);
			BitConverter.GetBytes((ushort)m.id).CopyTo(buffer, 4);
			m.data.CopyTo(buffer, 6);
			lock (stream) stream.Write(buffer, 0, buffer.Length);
		}

		internal static Message Read(Stream stream)
		{
			var head = new byte[6];
			if (!ReadAll(stream, head)) return null;
			var m = new Message { id = (RmiID)BitConverter.ToUInt16(head, 4), data = new byte[BitConverter.ToInt32(head, 0)] };
			return ReadAll(stream, m.data) ? m : null;
		}

		static bool ReadAll(Stream stream, byte[] buffer)
		{
			for (int read = 0; read < buffer.Length;)
			{
				int n;
				try { n = stream.Read(buffer, read, buffer.Length - read); }
				catch (IOException) { return false; }
				if (n == 0) return false;
				read += n;
			}
			return true;
		}
	}

	public class NetConnectionParam
	{
		public string serverIP;
		public ushort serverPort;
	}

	/// <summary>
	/// Connects to a server; arriving messages wait in a queue until FrameMove hands them to
	/// ReceivedMessageHandler, on the game's own thread.
	/// </summary>
	public class NetClient
	{
		readonly ConcurrentQueue<Message> m_received = new ConcurrentQueue<Message>();
		TcpClient m_tcp;
		NetworkStream m_stream;
		int m_unanswered;

		public Action<Message> ReceivedMessageHandler;

		public bool Connect(NetConnectionParam param)
		{
			Disconnect();
			try
			{
				m_tcp = new TcpClient();
				m_tcp.Connect(param.serverIP, param.serverPort);
			}
			catch (SocketException e)
			{
				UnityEngine.Debug.LogError("NetClient: can't connect to " + param.serverIP + ":" + param.serverPort + ": " + e.Message);
				m_tcp = null;
				return false;
			}
			m_stream = m_tcp.GetStream();
			new Thread(ReadLoop) { IsBackground = true }.Start();
			return true;
		}

		public bool IsConnected { get { return m_tcp != null; } }

		/// <summary>True while a message sent is not yet answered, or one received is not yet handled.</summary>
		public bool HasPending { get { return Volatile.Read(ref m_unanswered) > 0 || !m_received.IsEmpty; } }

		void ReadLoop()
		{
			Message m;
			while ((m = Message.Read(m_stream)) != null)
			{
				if (m.id == RmiID.None) Interlocked.Decrement(ref m_unanswered);
				else m_received.Enqueue(m);
			}
		}

		public bool Send(Message message)
		{
			if (m_stream == null) return false;
			Interlocked.Increment(ref m_unanswered);
			Message.Write(m_stream, message);
			return true;
		}

		public void FrameMove()
		{
			Message m;
			while (m_received.TryDequeue(out m))
				if (ReceivedMessageHandler != null) ReceivedMessageHandler(m);
		}

		public void Disconnect()
		{
			if (m_tcp != null) m_tcp.Close();
			m_tcp = null;
			m_stream = null;
			m_unanswered = 0;
			while (m_received.TryDequeue(out _)) { }
		}
	}

	/// <summary>
	/// Listens for clients; each message received is handed to ReceivedMessageHandler with the
	/// client's host id, on that client's thread, then acknowledged.
	/// </summary>
	public class NetServer
	{
		readonly ConcurrentDictionary<int, NetworkStream> m_clients = new ConcurrentDictionary<int, NetworkStream>();
		TcpListener m_listener;
		int m_nextHostId;

		public Action<int, Message> ReceivedMessageHandler;
		public int Port { get; private set; }

		public void Start(string ip, int port)
		{
			m_listener = new TcpListener(IPAddress.Parse(ip), port);
			m_listener.Start();
			Port = ((IPEndPoint)m_listener.LocalEndpoint).Port;
			new Thread(AcceptLoop) { IsBackground = true }.Start();
		}

		void AcceptLoop()
		{
			try
			{
				while (true)
				{
					TcpClient tcp = m_listener.AcceptTcpClient();
					int hostId = Interlocked.Increment(ref m_nextHostId);
					m_clients[hostId] = tcp.GetStream();
					new Thread(() => ReadLoop(hostId, tcp.GetStream())) { IsBackground = true }.Start();
				}
			}
			catch (SocketException) { }
			catch (ObjectDisposedException) { }
		}

		void ReadLoop(int hostId, NetworkStream stream)
		{
			Message m;
			while ((m = Message.Read(stream)) != null)
			{
				try { if (ReceivedMessageHandler != null) ReceivedMessageHandler(hostId, m); }
				catch (Exception e) { Console.WriteLine("[error] server: " + e); }
				Message.Write(stream, new Message { id = RmiID.None });
			}
			m_clients.TryRemove(hostId, out stream);
		}

		public void Send(int hostId, Message message)
		{
			NetworkStream stream;
			if (m_clients.TryGetValue(hostId, out stream)) Message.Write(stream, message);
		}

		/// <summary>The host ids of the clients connected now.</summary>
		public int[] GetClientHostIDs() { return new System.Collections.Generic.List<int>(m_clients.Keys).ToArray(); }

		public void Stop() { if (m_listener != null) m_listener.Stop(); }
	}
}
