using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One player at one scene, through the host's Table. The stopwatch is held at 0, so the round
/// clock reads timeValue and a test moves it to the second it needs; frames run 20 ms each.
/// </summary>
public class Play : IDisposable
{
	// Per scene: the second the bets go out and the second betting ends.
	private static readonly Dictionary<string, int[]> Clock = new Dictionary<string, int[]>
	{
		{ "DoubleChanceTimer", new[] { 54, 60 } },
		{ "ERouletteTimer", new[] { 43, 50 } },
		{ "ERouletteMiniTimer", new[] { 37, 40 } },
		{ "SpecialAmRouletteTimer", new[] { 54, 60 } },
		{ "SpecialAmRouletteMiniTimer", new[] { 37, 40 } },
		{ "SpecialAmRoulette18Timer", new[] { 54, 60 } },
		{ "SpecialAmRoulette18MiniTimer", new[] { 33, 40 } },
		{ "SpecialRoulette12Timer", new[] { 27, 30 } },
	};

	public readonly Table Table;
	public readonly string Scene;

	public Play(string scene)
	{
		Scene = scene;
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		NetworkManager.st.Reset();
		Table = new Table(scene);
		Table.Server.Random = new System.Random(7);
		Frames(5);
	}

	public GameManager Game
	{
		get { return Table.Game; }
	}

	public int SendAt
	{
		get { return Clock[Scene][0]; }
	}

	public int BetEnd
	{
		get { return Clock[Scene][1]; }
	}

	// The last second of the round, from the round end that the scene's clock setter uses.
	public int RoundEnd
	{
		get
		{
			NetworkManager n = Table.Network;
			return BetEnd == 60 ? n.Amtimervalue : BetEnd == 50 ? n.Lucky36timervalue : BetEnd == 40 ? n.Rouletteminitimervalue : n.Specialroulette12value;
		}
	}

	/// <summary>Bets go out, "MR" comes back and the wheels stop on the result.</summary>
	public void Spin()
	{
		At(SendAt);
		Frames(2);
		Seconds(12);
	}

	/// <summary>The round's last seconds; the clock wraps to 0.</summary>
	public void EndRound()
	{
		At(RoundEnd - 1);
		At(RoundEnd);
		At(RoundEnd + 1);
	}

	public void Frames(int n)
	{
		for (int i = 0; i < n; i++)
			Table.Frame(0.02f);
	}

	public void Seconds(float s)
	{
		Frames((int)(s / 0.02f));
	}

	/// <summary>Puts the round clock at that second and runs a frame.</summary>
	public void At(int second)
	{
		Table.Network.timeValue = second;
		Frames(1);
	}

	public void Do(string command)
	{
		Assert.True(Table.Command(command), command);
		Frames(1);
	}

	public string Label(string name)
	{
		return GameObject.Find(name).GetComponent<Text>().text;
	}

	public bool Shown(string name)
	{
		return GameObject.Find(name) != null;
	}

	public T Field<T>(string name, object game = null)
	{
		game = game ?? Game;
		for (Type t = game.GetType(); t != null; t = t.BaseType)
		{
			FieldInfo f = t.GetField(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
			if (f != null)
				return (T)f.GetValue(game);
		}
		throw new ArgumentException(name);
	}

	public int Sent(string cmd)
	{
		return Table.Server.Received.FindAll(r => r.Cmd == cmd).Count;
	}

	public void Dispose()
	{
		Table.Close();
	}
}
