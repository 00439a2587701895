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
	private Dictionary<Text, string> shown = new Dictionary<Text, string>();

	public Table(string scene)
	{
		Engine.Reset();
		Engine.Levels = SceneBuilder.Levels();
		Engine.LevelBuilder = SceneBuilder.Build;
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

	/// <summary>The labels whose text changed since the last call, as "name: text" lines.</summary>
	public List<string> ChangedLabels()
	{
		List<string> lines = new List<string>();
		foreach (Text label in UnityEngine.Object.FindObjectsOfType<Text>())
		{
			string before;
			if (!shown.TryGetValue(label, out before))
				before = "";
			if (before == label.text)
				continue;
			shown[label] = label.text;
			lines.Add(label.name + ": " + label.text);
		}
		return lines;
	}

	/// <summary>Carries out one typed command; returns false for an unknown one, or a game command with no game on screen.</summary>
	public bool Command(string line)
	{
		string[] w = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0)
			return true;
		try
		{
			return Run(w);
		}
		catch (InvalidOperationException)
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
			case "clear": Call("ClearAllBet"); break;
			case "double": Call("DoubleBet"); break;
			case "rebet": Call("Rebet"); break;
			case "key": Engine.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), w[1].ToUpperInvariant())); break;
			case "history": Call("ShowHistory"); break;
			case "hidehistory": Call("HideHistory"); break;
			case "rules": Call("ShowRules"); break;
			case "hiderules": Call("HideRules"); break;
			case "refresh": Call("RefreshChips"); break;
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

	private void Call(string method, params object[] args)
	{
		GameManager game = OnScreen();
		// As in the engine, an error in a click handler is logged and the game goes on.
		try
		{
			game.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.Instance).Invoke(game, args);
		}
		catch (TargetInvocationException e)
		{
			Engine.Report(e.InnerException);
		}
	}
}
