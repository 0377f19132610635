// Stand-in for the Unity engine: the engine's peer networking (a loopback TCP link between two
// instances, one line a message) and a game's lobby server (MasterServer, a host list in a file).
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;

namespace UnityEngine
{
	public enum RPCMode { Server, Others, All, OthersBuffered, AllBuffered }
	public enum NetworkDisconnection { LostConnection, Disconnected }
	public enum NetworkConnectionError { NoError, ConnectionFailed, AlreadyConnectedToAnotherServer }

	[AttributeUsage(AttributeTargets.Method)]
	public class RPC : Attribute { }

	public struct NetworkPlayer { }

	public struct NetworkViewID
	{
		public int id;
		public bool isMine;
	}

	public class NetworkView : Behaviour
	{
		public NetworkViewID viewID;

		/// <summary>Runs the [RPC] method on the object with this view here (All*) and on the other side (Others*, All*).</summary>
		public void RPC(string name, RPCMode mode, params object[] args)
		{
			if (mode == RPCMode.All || mode == RPCMode.AllBuffered || (mode == RPCMode.Server && Network.isServer)) Network.Call(viewID.id, name, args);
			if (mode == RPCMode.Server && Network.isServer) return;
			var line = new List<string> { "R", viewID.id.ToString(), name };
			foreach (object a in args) line.Add(Network.Encode(a));
			Network.Send(string.Join("\t", line), mode == RPCMode.OthersBuffered || mode == RPCMode.AllBuffered);
		}
	}

	public class HostData
	{
		public string gameName, comment, ip;
		public int port, connectedPlayers;
	}

	/// <summary>
	/// One link between two instances on 127.0.0.1. Messages are handled at the start of a frame
	/// (Engine.beforeFrame); while a server or link is up, frames keep real time.
	/// </summary>
	public static class Network
	{
		public static bool isServer, isClient;
		internal static int port;
		internal static TcpClient link;
		static TcpListener listener;
		static StreamWriter writer;
		static bool initialized, welcomed;
		// View ids: the host's count from 1, a client's from 100001, so the two sides never give the same id.
		static int lastId;
		static readonly List<string> buffer = new List<string>();
		static readonly ConcurrentQueue<(TcpClient from, string line)> inbox = new ConcurrentQueue<(TcpClient, string)>();
		static readonly Stopwatch clock = Stopwatch.StartNew();
		static double nextFrame;

		public static bool HavePublicAddress() { return false; }

		/// <summary>Listens on 127.0.0.1 at the port, for one peer at a time; OnServerInitialized comes at the next frame.</summary>
		public static NetworkConnectionError InitializeServer(int connections, int listenPort, bool useNat)
		{
			if (isServer || isClient) { Debug.Log("InitializeServer: already connected"); return NetworkConnectionError.AlreadyConnectedToAnotherServer; }
			try { listener = new TcpListener(IPAddress.Loopback, listenPort); listener.Start(); }
			catch (SocketException e) { Debug.Log("InitializeServer failed: " + e.Message); listener = null; return NetworkConnectionError.ConnectionFailed; }
			port = listenPort;
			isServer = initialized = true;
			lastId = 0;
			buffer.Clear();
			Hook();
			return NetworkConnectionError.NoError;
		}

		public static NetworkConnectionError Connect(HostData host)
		{
			if (isServer || isClient) { Debug.Log("Connect refused: already connected"); return NetworkConnectionError.AlreadyConnectedToAnotherServer; }
			var c = new TcpClient();
			try { c.Connect(host.ip, host.port); }
			catch (SocketException e) { Debug.Log("Connect failed: " + e.Message); c.Close(); return NetworkConnectionError.ConnectionFailed; }
			isClient = true;
			welcomed = false;
			lastId = 100000;
			Open(c);
			Hook();
			return NetworkConnectionError.NoError;
		}

		/// <summary>Closes the link (and the server); the other side hears of it.</summary>
		public static void Disconnect()
		{
			if (link != null) link.Close();
			if (listener != null) listener.Stop();
			link = null;
			listener = null;
			writer = null;
			isServer = isClient = initialized = false;
			buffer.Clear();
			Engine.beforeFrame -= Poll;
		}

		/// <summary>Makes the object here with a new view id of ours; the other side makes its prefab of the same name with that id.</summary>
		public static Object Instantiate(Object prefab, Vector3 position, Quaternion rotation, int group)
		{
			var g = (GameObject)Object.Instantiate(prefab, position, rotation);
			g.networkView.viewID = new NetworkViewID { id = ++lastId, isMine = true };
			Send(string.Join("\t", "I", prefab.name, lastId.ToString(), F(position.x), F(position.y), F(position.z), F(rotation.x), F(rotation.y), F(rotation.z), F(rotation.w)), true);
			return g;
		}

		static string F(float f) { return f.ToString("R", CultureInfo.InvariantCulture); }
		static float P(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

		internal static string Encode(object a)
		{
			switch (a)
			{
				case int i: return "i" + i;
				case float f: return "f" + F(f);
				case bool b: return b ? "b1" : "b0";
				case string s: return "s" + Uri.EscapeDataString(s);
				case int[] array: return "a" + string.Join(",", array);
				default: throw new ArgumentException("RPC argument of type " + a.GetType());
			}
		}

		static object Decode(string s)
		{
			string v = s.Substring(1);
			switch (s[0])
			{
				case 'i': return int.Parse(v);
				case 'f': return P(v);
				case 'b': return v == "1";
				case 's': return Uri.UnescapeDataString(v);
				default: return v.Length == 0 ? new int[0] : Array.ConvertAll(v.Split(','), int.Parse);
			}
		}

		internal static void Send(string line, bool buffered)
		{
			if (buffered && isServer) buffer.Add(line);
			Write(line);
		}

		static void Write(string line)
		{
			try { writer?.WriteLine(line); }
			catch (IOException) { }
			catch (ObjectDisposedException) { }
		}

		static void Hook()
		{
			Engine.beforeFrame -= Poll;
			Engine.beforeFrame += Poll;
			nextFrame = clock.Elapsed.TotalSeconds;
		}

		static void Open(TcpClient c)
		{
			link = c;
			c.NoDelay = true;
			NetworkStream stream = c.GetStream();
			writer = new StreamWriter(stream) { AutoFlush = true, NewLine = "\n" };
			var reader = new StreamReader(stream);
			new Thread(() =>
			{
				try { string line; while ((line = reader.ReadLine()) != null) inbox.Enqueue((c, line)); }
				catch (IOException) { }
				catch (ObjectDisposedException) { }
				inbox.Enqueue((c, "D"));
			}) { IsBackground = true }.Start();
		}

		static void Poll()
		{
			double now = clock.Elapsed.TotalSeconds;
			if (nextFrame > now) Thread.Sleep(TimeSpan.FromSeconds(nextFrame - now));
			nextFrame = Math.Max(nextFrame, now) + Time.deltaTime;
			if (initialized) { initialized = false; Broadcast("OnServerInitialized"); }
			if (isServer && listener != null && listener.Pending())
			{
				TcpClient c = listener.AcceptTcpClient();
				if (link != null) c.Close(); // one peer: the match is for two
				else
				{
					Open(c);
					foreach (string line in buffer) Write(line);
					Write("W");
					MasterServer.Update();
				}
			}
			while (inbox.TryDequeue(out var message))
				if (message.from == link) Handle(message.line);
		}

		static void Handle(string line)
		{
			string[] f = line.Split('\t');
			switch (f[0])
			{
				case "I":
					GameObject prefab = Engine.prefabs.Find(p => p.name == f[1] && p.transform.parent == null);
					var g = (GameObject)Object.Instantiate(prefab, new Vector3(P(f[3]), P(f[4]), P(f[5])), new Quaternion(P(f[6]), P(f[7]), P(f[8]), P(f[9])));
					g.networkView.viewID = new NetworkViewID { id = int.Parse(f[2]) };
					break;
				case "R":
					Call(int.Parse(f[1]), f[2], Array.ConvertAll(f[3..], Decode));
					break;
				case "W": // the host's buffered messages have come: connected
					welcomed = true;
					Broadcast("OnConnectedToServer");
					Write("J");
					break;
				case "J": // the client has handled its connection
					Broadcast("OnPlayerConnected", new NetworkPlayer());
					break;
				case "D": // the other side closed the link
					link.Close();
					link = null;
					writer = null;
					if (isServer) { MasterServer.Update(); Broadcast("OnPlayerDisconnected", new NetworkPlayer()); }
					else
					{
						isClient = false;
						Engine.beforeFrame -= Poll;
						if (welcomed) Broadcast("OnDisconnectedFromServer", NetworkDisconnection.Disconnected);
						else Debug.Log("Connect failed: the host takes no more players");
					}
					break;
			}
		}

		/// <summary>Runs an [RPC] method on the object whose view has the id; an IEnumerator result runs as a coroutine.</summary>
		internal static void Call(int id, string name, object[] args)
		{
			foreach (GameObject g in Engine.objects.ToArray())
			{
				if (g.destroyed || g.networkView == null || g.networkView.viewID.id != id) continue;
				foreach (Component c in g.components.ToArray())
				{
					MethodInfo m = c.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
					if (!(c is MonoBehaviour b) || m == null || !m.IsDefined(typeof(RPC), true)) continue;
					try { if (m.Invoke(b, args) is IEnumerator e) b.StartCoroutine(e); }
					catch (TargetInvocationException ex) { Console.WriteLine("Exception in " + b.GetType().Name + "." + name + ": " + ex.InnerException); }
					return;
				}
			}
			Debug.Log("RPC " + name + ": no view " + id);
		}

		static void Broadcast(string message, object arg = null)
		{
			foreach (GameObject g in Engine.objects.ToArray())
				if (!g.destroyed && g.activeInHierarchy) Engine.SendAll(g, message, arg);
		}
	}

	/// <summary>A game's lobby server: the hosts are lines of a file (MASTERSERVER_FILE, default in the temp folder).</summary>
	public static class MasterServer
	{
		static HostData[] polled = new HostData[0];
		static string registeredType;
		static HostData registered;

		public static string path { get { return Environment.GetEnvironmentVariable("MASTERSERVER_FILE") ?? Path.Combine(Path.GetTempPath(), "masterserver.txt"); } }

		public static void RegisterHost(string gameType, string gameName, string comment)
		{
			// The lobby server drops a host whose program has ended.
			if (registeredType == null) AppDomain.CurrentDomain.ProcessExit += (s, e) => UnregisterHost();
			registeredType = gameType;
			registered = new HostData { gameName = gameName, comment = comment, ip = "127.0.0.1", port = Network.port };
			Update();
		}

		public static void UnregisterHost()
		{
			if (registered == null) return;
			registered = null;
			Update();
		}

		public static void RequestHostList(string gameType)
		{
			var hosts = new List<HostData>();
			foreach (string line in Lines())
			{
				string[] f = line.Split('\t');
				if (f[0] == gameType) hosts.Add(new HostData { gameName = f[1], comment = f[2], ip = f[3], port = int.Parse(f[4]), connectedPlayers = int.Parse(f[5]) });
			}
			polled = hosts.ToArray();
		}

		public static HostData[] PollHostList() { return polled; }

		/// <summary>Writes this host's entry (players connected counting the host) or removes it.</summary>
		internal static void Update()
		{
			string address = "\t127.0.0.1\t" + Network.port + "\t";
			List<string> lines = Lines().FindAll(l => !l.Contains(address));
			if (registered != null)
				lines.Add(string.Join("\t", registeredType, registered.gameName, registered.comment, registered.ip, registered.port, Network.link != null ? 2 : 1));
			File.WriteAllLines(path, lines);
		}

		static List<string> Lines() { return File.Exists(path) ? new List<string>(File.ReadAllLines(path)) : new List<string>(); }
	}
}
