using UnityEngine;
using Sfs2X;
using Sfs2X.Core;
using Sfs2X.Entities.Data;
using Sfs2X.Requests;

/// <summary>
/// The program's start and its one connection. It lives on the object tagged "NetworkManager",
/// survives scene loads, connects, logs in, reads the balance, joins the room named after the
/// scene to play and then loads that scene with the round clock set.
///
/// The round clock: tot = whole seconds of st + timeValue. The scenes call their setter every
/// fixed step with the stopwatch seconds; once tot passes the round end the setter wraps it back
/// to 0 and clears totflag, which the scenes set when betting closes.
/// </summary>
public class NetworkManager : MonoBehaviour
{
	public static System.Diagnostics.Stopwatch st = System.Diagnostics.Stopwatch.StartNew();

	// The game server: a setting that points at this machine.
	public string serverHost = "127.0.0.1";
	public int serverPort = 9933;
	public string zoneName = "Roulette";
	public string userID = "player1";
	// The scene (and room) to play once logged in.
	public string roomName;

	public SmartFox SfxServer;
	public double DRealChips;
	public bool waitFlag;
	public bool totflag;
	public int timeValue;

	// The last second of each game's round: betting end plus the time the spin takes.
	public int Amtimervalue = 75;
	public int Rouletteminitimervalue = 55;
	public int Lucky36timervalue = 65;
	public int Specialroulette12value = 45;

	private bool loginReloaded;

	public int getTimeValue
	{
		get { return timeValue; }
	}

	void Start()
	{
		DontDestroyOnLoad(gameObject);
		SfxServer = new SmartFox();
		SfxServer.AddEventListener(SFSEvent.CONNECTION, OnConnection);
		SfxServer.AddEventListener(SFSEvent.LOGIN, OnLogin);
		SfxServer.AddEventListener(SFSEvent.ROOM_JOIN, OnRoomJoin);
		SfxServer.AddEventListener(SFSEvent.EXTENSION_RESPONSE, OnExtensionResponse);
		Play(roomName);
	}

	void Update()
	{
		SfxServer.ProcessEvents();
	}

	/// <summary>Joins the room of that scene, connecting and logging in first when the connection is gone.</summary>
	public void Play(string scene)
	{
		roomName = scene;
		waitFlag = false;
		if (SfxServer.IsConnected)
			SfxServer.Send(new JoinRoomRequest(roomName));
		else
			SfxServer.Connect(serverHost, serverPort);
	}

	public void LastJoinRoom()
	{
		Play(roomName);
	}

	public void reLoadLoginScreen()
	{
		if (loginReloaded)
			return;
		loginReloaded = true;
		waitFlag = false;
		Application.LoadLevel(0);
	}

	public void setTimeValue(int v)
	{
		WrapRound(v, Amtimervalue);
	}

	public void setMiniTimerValue(int v)
	{
		WrapRound(v, Rouletteminitimervalue);
	}

	public void setLucky36TimerValue(int v)
	{
		WrapRound(v, Lucky36timervalue);
	}

	public void setTimeValue12(int v)
	{
		WrapRound(v, Specialroulette12value);
	}

	// Past the round end, tot drops by whole rounds of end + 1 seconds: ..., end, 0, 1, ...
	private void WrapRound(int v, int end)
	{
		int t = v + timeValue;
		if (t <= end)
			return;
		timeValue -= t / (end + 1) * (end + 1);
		totflag = false;
	}

	private void OnConnection(BaseEvent evt)
	{
		if ((bool)evt.Params["success"])
			SfxServer.Send(new LoginRequest(userID, "", zoneName));
		else
			reLoadLoginScreen();
	}

	private void OnLogin(BaseEvent evt)
	{
		DRealChips = ((ISFSObject)evt.Params["data"]).GetDouble("realchips");
		SfxServer.Send(new JoinRoomRequest(roomName));
	}

	// A new round starts at 0 for a player who joins; the scene is (re)loaded on it.
	private void OnRoomJoin(BaseEvent evt)
	{
		timeValue = -(int)(st.ElapsedMilliseconds / 1000);
		totflag = false;
		loginReloaded = false;
		waitFlag = true;
		Application.LoadLevel(roomName);
	}

	// Keeps the balance the server last gave, for the next scene that starts; "getchips" answers a
	// player going back to the lobby.
	private void OnExtensionResponse(BaseEvent evt)
	{
		string cmd = (string)evt.Params["cmd"];
		SFSObject param = (SFSObject)evt.Params["params"];
		if (cmd == "MR")
			DRealChips = double.Parse(param.GetUtfString("realchips"), System.Globalization.CultureInfo.InvariantCulture);
		else if (cmd == "refreshChips")
			DRealChips = param.GetDouble("realchips");
		else if (cmd == "getchips")
		{
			DRealChips = param.GetDouble("realchips");
			Application.LoadLevel("Lobby");
		}
	}
}
