using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using GameServerStandIn;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One player at the game: the engine stand-in, the game server stand-in and the NetworkManager
/// object, with the player's commands turned into the clicks and keys they stand for.
/// </summary>
public class Table
{
	public GameServer Server;
	public NetworkManager Network;
	public bool Paused;
	public int Loads;
	private Dictionary<Text, string> shown = new Dictionary<Text, string>();
	private Dictionary<GameObject, bool> windows = new Dictionary<GameObject, bool>();
	// The windows and buttons the scripts show and hide, by the names all eight scripts use.
	private static readonly string[] Windows = { "HistoryWindow", "m_gRulesWindow", "clearButton", "doubleButton", "rebetButton", "RefreshButton" };

	public Table(string scene)
	{
		Engine.Reset();
		Engine.Levels = SceneBuilder.Levels();
		Engine.LevelBuilder = level => { Loads++; SceneBuilder.Build(level); };
		Engine.LoadLevelNow("Login");
		GameObject go = new GameObject("NetworkManager");
		go.tag = "NetworkManager";
		Network = go.AddComponent<NetworkManager>();
		Network.roomName = scene;
		Server = new GameServer(Network.serverHost, Network.serverPort);
		Server.Start();
	}

	public GameManager Game
	{
		get { return (GameManager)UnityEngine.Object.FindObjectOfType(typeof(GameManager)); }
	}

	public void Close()
	{
		Server.Stop();
		Engine.Reset();
	}

	public void Frame(float deltaTime)
	{
		if (!Paused)
			Engine.RunFrame(deltaTime);
	}

	/// <summary>
	/// What changed on screen since the last call: "name: text" for a label whose text changed or that
	/// was shown again, "name: shown" / "name: hidden" for a window or button.
	/// </summary>
	public List<string> ChangedLabels()
	{
		List<string> lines = new List<string>();
		Dictionary<Text, string> now = new Dictionary<Text, string>();
		foreach (Text label in UnityEngine.Object.FindObjectsOfType<Text>())
		{
			string before;
			if (!shown.TryGetValue(label, out before))
				before = "";
			now[label] = label.text;
			if (before != label.text)
				lines.Add(label.name + ": " + label.text);
		}
		shown = now;
		foreach (GameObject go in Engine.Objects)
		{
			if (Array.IndexOf(Windows, go.name) < 0)
				continue;
			bool before;
			// The engine creates objects shown.
			if (!windows.TryGetValue(go, out before))
				before = true;
			if (before == go.activeSelf)
				continue;
			windows[go] = go.activeSelf;
			lines.Add(go.name + ": " + (go.activeSelf ? "shown" : "hidden"));
		}
		return lines;
	}

	/// <summary>
	/// Carries out one typed command; returns false for an unknown or mistyped one, a game command with
	/// no game on screen or no method for it, or a click on a button that is hidden or not interactable.
	/// </summary>
	public bool Command(string line)
	{
		string[] w = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0)
			return true;
		try
		{
			return Run(w);
		}
		catch (Exception e) when (e is InvalidOperationException || e is FormatException || e is IndexOutOfRangeException || e is ArgumentException)
		{
			return false;
		}
	}

	private bool Run(string[] w)
	{
		switch (w[0])
		{
			case "chip": Call("AddChip" + w[1]); break;
			case "bet": Bet(int.Parse(w[1]), w[2], w.Length > 3 ? int.Parse(w[3]) : 5000); break;
			case "remove": Call("RemoveBet", int.Parse(w[1]), w[2]); break;
			case "clear": Click("clearButton", "ClearAllBet"); break;
			case "double": Click("doubleButton", "DoubleBet"); break;
			case "rebet": Click("rebetButton", "Rebet"); break;
			case "key": Engine.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), w[1].ToUpperInvariant())); break;
			case "history": Click("ButtonHistory", "ShowHistory"); break;
			case "hidehistory": Call("HideHistory"); break;
			case "rules": Click("ButtonRules", "ShowRules"); break;
			case "hiderules": Call("HideRules"); break;
			case "refresh": Click("RefreshButton", "RefreshChips"); break;
			case "pause":
				Engine.Broadcast("OnApplicationFocus", false);
				Engine.Broadcast("OnApplicationPause", true);
				Paused = true;
				break;
			case "resume":
				Paused = false;
				Engine.Broadcast("OnApplicationPause", false);
				Engine.Broadcast("OnApplicationFocus", true);
				break;
			case "lobby": Call("LevelSelect"); break;
			case "play": Network.Play(w[1]); break;
			case "topup": Server.TopUp(Network.userID, double.Parse(w[1], CultureInfo.InvariantCulture)); break;
			case "drop": Server.DropConnection(Network.userID); break;
			default: return false;
		}
		return true;
	}

	// What a bet spot does when clicked: while bets are taken, hands its collider and its limits to the game.
	private void Bet(int type, string pos, int maxBet)
	{
		GameManager game = OnScreen();
		if (game.BIsWheelRotating() || !(bool)game.GetType().GetProperty("BetAcceptFlag").GetValue(game))
			return;
		string spotName = "Spot" + type + "_" + pos;
		GameObject spot = GameObject.Find(spotName);
		if (spot == null)
		{
			spot = new GameObject(spotName);
			spot.AddComponent<Collider>();
			spot.transform.parent = GameObject.Find("BetRegion").transform;
		}
		Call("AddSFSBetObject", type, pos, spot.transform.position, spot.GetComponent<Collider>(), 2, maxBet);
	}

	private GameManager OnScreen()
	{
		GameManager game = Game;
		if (game == null)
			throw new InvalidOperationException("no game on screen");
		return game;
	}

	// A button only takes a click while it is shown and interactable.
	private void Click(string button, string method)
	{
		GameObject go = GameObject.Find(button);
		if (go == null || go.GetComponent<Button>() != null && !go.GetComponent<Button>().interactable)
			throw new InvalidOperationException(button + " is not on screen");
		Call(method);
	}

	private void Call(string method, params object[] args)
	{
		GameManager game = OnScreen();
		MethodInfo m = game.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.Instance);
		if (m == null)
			throw new InvalidOperationException("no " + method + " in this scene");
		// As in the engine, an error in a click handler is logged and the game goes on.
		try
		{
			m.Invoke(game, args);
		}
		catch (TargetInvocationException e)
		{
			Engine.Report(e.InnerException);
		}
	}
}
