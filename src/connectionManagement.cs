/*
 * Sets up a two-player network match from PlayerPrefs. Mode 1 starts a 32-connection server on
 * port 25001, using NAT when there is no public address, and registers "Location" with the master
 * server. Mode 2 polls the host list and connects to the saved index if that host has at most one
 * player, otherwise it loads scene 1. The server spawns Player1 when initialized and the client
 * spawns Player2 when connected. A disconnect before VSGameLogic.gameIsEnd is set ends the match
 * as a win for the side still running.
 */
using UnityEngine;
using System;

[System.Serializable]
public class connectionManagement : MonoBehaviour
{
	public int                          connectionMode;
	public string                       locationName;
	public HostData[]                   hostData;         
	public int                          hostDataNumber;
	public GameObject                   gameLogicObject;
	public GameObject                   playerPrefab;
	public GameObject                   player2Prefab;
	public Transform                    player1Object;
	public Transform                    player2Object;
	public GameObject                   player1;
	public GameObject                   player2;
	/// <summary>
	/// Set on the server when a client joins; Update then searches for the client's player.
	/// </summary>
	public bool                         ISonPlayerConnected;
	/// <summary>
	/// Set on the client once connected; Update then searches for the server's player.
	/// </summary>
	public bool                         ISonConnectedToServer;
	
	// Use this for initialization
	public void Start ()
	{	
		connectionMode = PlayerPrefs.GetInt("conncetionMode");
		if(connectionMode ==1)//serve
		{
			locationName = PlayerPrefs.GetString("Location");
			bool useNat = !Network.HavePublicAddress();
			Network.InitializeServer(32, 25001, useNat);
			MasterServer.RegisterHost("roomName", locationName, "roomName");
		}
		if(connectionMode ==2)//client
		{
			hostDataNumber = PlayerPrefs.GetInt("HostData");
			hostData = MasterServer.PollHostList();
			if(hostData!=null)
			{
				for(var i = 0; i<hostData.Length;i++)
				{
					// The saved index is used for the check, not the loop variable.
					if(hostData[hostDataNumber].connectedPlayers<=1)
					{
						Network.Connect(hostData[hostDataNumber]);
					}
					else
					{
						Application.LoadLevel(1);
					}
					// One connection attempt for the chosen host, however many hosts are listed.
					break;
				}
				
			}
		}
	}
	
	// Update is called once per frame
	public void Update ()
	{
		// Network.Instantiate on the other peer creates clones named "(Clone)", so each side finds
		// the remote player by that name and renames it, trying again each frame until it has come.
		if(player2 == null && ISonPlayerConnected)
		{
			player2 = GameObject.Find ("player2(Clone)");
			if(player2 != null) player2.name = "Player2";
		}
		if(player1 == null && ISonConnectedToServer)
		{
			player1 = GameObject.Find("ninjaModel(Clone)");
			if(player1 != null) player1.name = "Player1";
		}
	
	}
	
	public void OnConnectedToServer() 
	{
		createPlayer2();
		ISonConnectedToServer=true;
	}
	public void OnPlayerConnected(){
		ISonPlayerConnected=true;
	}
	
	public void OnServerInitialized() 
	{
		createPlayer1();
	}
	public void createPlayer1()
	{
		player1 = (GameObject)Network.Instantiate(playerPrefab, player1Object.position, Quaternion.identity,0);
		player1.name = "Player1";
	}
	public void createPlayer2()
	{
		// Player2 spawns at player2Object turned 180° about Y, and Player1 at player1Object with
		// no rotation.
		player2 = (GameObject)Network.Instantiate(player2Prefab, player2Object.position, Quaternion.Euler(0,180,0),0);
		player2.name = "Player2";
	}
	
	/// <summary>
	/// On the server, the connection is also closed and the room unregistered so it drops out of
	/// the host lists.
	/// </summary>
	public void OnPlayerDisconnected(NetworkPlayer player) 
	{
		if(((VSGameLogic)gameLogicObject.GetComponent(typeof(VSGameLogic))).gameIsEnd == false)
		{
			if(Network.isServer)
			{
				Network.Disconnect();
				MasterServer.UnregisterHost();
			}
			((VSGameLogic)gameLogicObject.GetComponent(typeof(VSGameLogic))).setGameOver(true);
			((VSGameLogic)gameLogicObject.GetComponent(typeof(VSGameLogic))).winGame();
		}
	}
	/// <summary>
	/// Same ending as OnPlayerDisconnected, but on the client side when the server goes away.
	/// </summary>
	public void OnDisconnectedFromServer(NetworkDisconnection info) 
	{
		if(((VSGameLogic)gameLogicObject.GetComponent(typeof(VSGameLogic))).gameIsEnd == false)
		{
			((VSGameLogic)gameLogicObject.GetComponent(typeof(VSGameLogic))).setGameOver(true);
			((VSGameLogic)gameLogicObject.GetComponent(typeof(VSGameLogic))).winGame();
		}
	}
}
