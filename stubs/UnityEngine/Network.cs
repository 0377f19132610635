// Stand-in for the Unity engine: the engine's peer networking and a game's lobby server (MasterServer).
using System;

namespace UnityEngine
{
	public enum RPCMode { Server, Others, All, OthersBuffered, AllBuffered }
	public enum NetworkDisconnection { LostConnection, Disconnected }
	public enum NetworkConnectionError { NoError, ConnectionFailed }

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
		public void RPC(string name, RPCMode mode, params object[] args) { }
	}

	public class HostData
	{
		public string gameName, comment, ip;
		public int port, connectedPlayers;
	}

	public static class Network
	{
		public static bool isServer, isClient;
		public static bool HavePublicAddress() { return false; }
		public static NetworkConnectionError InitializeServer(int connections, int listenPort, bool useNat) { return NetworkConnectionError.NoError; }
		public static NetworkConnectionError Connect(HostData host) { return NetworkConnectionError.NoError; }
		public static void Disconnect() { }
		public static Object Instantiate(Object prefab, Vector3 position, Quaternion rotation, int group) { return Object.Instantiate(prefab, position, rotation); }
	}

	public static class MasterServer
	{
		public static void RegisterHost(string gameType, string gameName, string comment) { }
		public static void RequestHostList(string gameType) { }
		public static HostData[] PollHostList() { return new HostData[0]; }
		public static void UnregisterHost() { }
	}
}
