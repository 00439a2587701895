using System;
using Sfs2X.Entities.Data;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The American double-zero scenes: SpecialAmRouletteTimer and its twin SpecialAmRouletteMiniTimer.</summary>
public class SpAmTests
{
	public const string T = "SpecialAmRouletteTimer", M = "SpecialAmRouletteMiniTimer";

	// The second the bets go out, the end of betting and the end of the round.
	static int SendAt(string scene) { return scene == T ? 54 : 37; }
	static int BetEnd(string scene) { return scene == T ? 60 : 40; }
	static int End(Play p, string scene) { return scene == T ? p.Table.Network.Amtimervalue : p.Table.Network.Rouletteminitimervalue; }

	static void Round(Play p, string scene)
	{
		p.At(SendAt(scene));
		p.Frames(2);
		p.Seconds(9);
		NextRound(p, scene);
	}

	static void NextRound(Play p, string scene)
	{
		int end = End(p, scene);
		p.At(end - 1);
		p.At(end);
		p.At(end + 1);
	}

	static bool Active(string name)
	{
		foreach (GameObject g in Engine.Objects)
			if (g.name == name)
				return g.activeInHierarchy;
		throw new ArgumentException(name);
	}

	[Theory, InlineData(T), InlineData(M)]
	public void EnterTable(string scene)
	{
		using (var p = new Play(scene))
		{
			Assert.Equal("10000.00", p.Label("balanceLabel"));
			Assert.Equal("player1", p.Label("playerIDLabel"));
			Assert.Equal("Time Left: " + BetEnd(scene), p.Label("TimerLabel"));
			p.At(10);
			Assert.Equal("Time Left: " + (BetEnd(scene) - 10), p.Label("TimerLabel"));
			Assert.Empty(Engine.Errors);
		}
	}

	[Theory, InlineData(T), InlineData(M)]
	public void PlaceBetsAndRefusals(string scene)
	{
		using (var p = new Play(scene))
		{
			p.At(5);
			p.Do("bet 1 37");
			Assert.Equal("Minimum Bet Amount is :2", p.Label("AlertMsg"));
			Assert.Equal("10000.00", p.Label("balanceLabel"));
			p.Seconds(2);

			p.Do("chip 10");
			p.Do("bet 1 37");
			p.Do("bet 2 5");
			p.Do("bet 8 2");
			Assert.Equal("9970.00", p.Label("balanceLabel"));
			Assert.Equal("30", p.Label("totalBetLabel"));
			// "00" is number 37; split 5 is 13/16; column 2 is 2, 5, ... 35
			double[] perNumber = p.Field<double[]>("doublearrbets");
			Assert.Equal(10, perNumber[37], 6);
			Assert.Equal(5, perNumber[13], 6);
			Assert.Equal(5, perNumber[16], 6);
			Assert.Equal(10.0 / 12, perNumber[35], 6);
			Assert.Equal(0, perNumber[0], 6);

			p.Do("bet 1 37 10");
			Assert.Equal("Maximum Bet Amount is :10", p.Label("AlertMsg"));
			Assert.Equal("9970.00", p.Label("balanceLabel"));
			p.Seconds(2);

			p.Do("chip 3k");
			p.Do("bet 7 1");
			p.Do("bet 7 2");
			p.Do("bet 7 3");
			Assert.Equal("970.00", p.Label("balanceLabel"));
			p.Do("bet 0 1");
			Assert.Equal("Insufficient Balance To Place Bet", p.Label("AlertMsg"));
			Assert.Equal("970.00", p.Label("balanceLabel"));
			Assert.Empty(Engine.Errors);
		}
	}

	[Theory, InlineData(T), InlineData(M)]
	public void RemoveAndClear(string scene)
	{
		using (var p = new Play(scene))
		{
			p.At(5);
			p.Do("chip 10");
			p.Do("bet 1 37");
			p.Do("bet 8 3");
			p.Do("remove 1 37");
			Assert.Equal("9990.00", p.Label("balanceLabel"));
			Assert.Equal("10", p.Label("totalBetLabel"));
			Assert.Equal(0, p.Field<double[]>("doublearrbets")[37], 6);
			p.Do("clear");
			Assert.Equal("10000.00", p.Label("balanceLabel"));
			Assert.False(Active("clearButton"));
			p.Do("bet 2 34");
			p.Do("key C");
			Assert.Equal("10000.00", p.Label("balanceLabel"));
			Assert.Equal("", p.Label("totalBetLabel"));
			Assert.Empty(Engine.Errors);
		}
	}

	[Theory, InlineData(T), InlineData(M)]
	public void DoubleAndRebet(string scene)
	{
		using (var p = new Play(scene))
		{
			p.At(5);
			p.Do("chip 10");
			p.Do("bet 1 37");
			p.Do("double");
			Assert.Equal("20", p.Label("totalBetLabel"));
			p.Do("key D");
			Assert.Equal("40", p.Label("totalBetLabel"));
			Assert.Equal("9960.00", p.Label("balanceLabel"));

			Round(p, scene);
			Assert.True(Active("rebetButton"));
			double balance = p.Table.Server.Balance("player1");
			p.At(3);
			p.Do("rebet");
			Assert.Equal("40", p.Label("totalBetLabel"));
			Assert.Equal(string.Format("{0:00.00}", balance - 40), p.Label("balanceLabel"));
			p.At(SendAt(scene));
			p.Frames(2);
			ISFSArray sent = p.Table.Server.LastMD(scene).GetSFSArray("MDOS");
			Assert.Equal(1, sent.Size());
			Assert.Equal("37", sent.GetSFSObject(0).GetUtfString("betPosition"));
			Assert.Equal(40, sent.GetSFSObject(0).GetDouble("betAmount"));
			Assert.Empty(Engine.Errors);
		}
	}

	// The server draws "00" (37) every time.
	class DoubleZero : System.Random
	{
		public override int Next(int maxValue) { return 37; }
	}

	[Theory, InlineData(T), InlineData(M)]
	public void FullRound(string scene)
	{
		using (var p = new Play(scene))
		{
			p.Table.Server.Random = new DoubleZero();
			p.At(5);
			p.Do("chip 2");
			for (int n = 0; n <= 37; n++)
				p.Do("bet 1 " + n);
			Assert.Equal("9924.00", p.Label("balanceLabel"));
			p.At(SendAt(scene) - 1);
			Assert.Equal(0, p.Sent("MD"));
			p.At(SendAt(scene));
			Assert.Equal(1, p.Sent("MD"));
			Assert.Equal(38, p.Table.Server.LastMD(scene).GetSFSArray("MDOS").Size());
			p.Frames(2);
			Assert.True(p.Field<bool>("bIsWheelRotating"));
			Assert.Equal(BetEnd(scene), p.Table.Network.timeValue);
			p.Seconds(9);
			Assert.False(p.Field<bool>("bIsWheelRotating"));
			Assert.Equal(37, p.Field<BaseRotation>("innerWheel").result);
			Assert.Equal("00", p.Label("resultLabel"));
			Assert.Equal("72", p.Label("winLabel"));
			Assert.Equal("9996.00", p.Label("balanceLabel"));
			Assert.Equal(9996, p.Table.Server.Balance("player1"));
			Assert.Equal("\n00", p.Label("m_lBallPosLabel"));
			Assert.Equal("\n76", p.Label("m_lPlayLabel"));
			Assert.Equal("\n72", p.Label("m_lWonLabel"));
			Assert.Equal("\n" + p.Label("hid"), p.Label("m_lHandIDLabel"));

			NextRound(p, scene);
			Assert.Equal("Time Left: " + BetEnd(scene), p.Label("TimerLabel"));
			Assert.False(p.Table.Network.totflag);
			p.At(BetEnd(scene) - 5);
			Assert.Equal(" 00", p.Label("previousResultsLabel"));
			Assert.Equal("", p.Label("resultLabel"));
			Assert.Equal(1, p.Sent("MD"));
			Assert.Empty(Engine.Errors);
		}
	}

	[Theory, InlineData(T), InlineData(M)]
	public void History(string scene)
	{
		using (var p = new Play(scene))
		{
			p.At(5);
			p.Do("history");
			Assert.True(p.Shown("HistoryWindow"));
			p.Do("hidehistory");
			Assert.False(p.Shown("HistoryWindow"));
			Assert.Empty(Engine.Errors);
		}
	}

	[Theory, InlineData(T), InlineData(M)]
	public void Rules(string scene)
	{
		using (var p = new Play(scene))
		{
			p.At(5);
			p.Do("rules");
			Assert.True(p.Shown("m_gRulesWindow"));
			Assert.Equal("350", p.Label("payoutforstraight"));
			Assert.Equal("170", p.Label("payoutforsplit"));
			Assert.Equal("60", p.Label("payoutforzerofivebets"));
			p.Do("hiderules");
			Assert.False(p.Shown("m_gRulesWindow"));
			Assert.Empty(Engine.Errors);
		}
	}

	[Theory, InlineData(T), InlineData(M)]
	public void RefreshChips(string scene)
	{
		using (var p = new Play(scene))
		{
			p.At(5);
			p.Do("topup 500");
			p.Frames(1);
			Assert.True(p.Shown("RefreshButton"));
			Image button = GameObject.Find("RefreshButton").GetComponent<Image>();
			string first = button.sprite.name;
			p.Seconds(0.5f);
			Assert.NotEqual(first, button.sprite.name);
			p.Do("refresh");
			Assert.False(p.Shown("RefreshButton"));
			Assert.Equal("10500.00", p.Label("balanceLabel"));
			Assert.Empty(Engine.Errors);
		}
	}

	[Theory, InlineData(T), InlineData(M)]
	public void PauseAndResume(string scene)
	{
		using (var p = new Play(scene))
		{
			p.At(5);
			p.Do("pause");
			Assert.Equal(1, p.Sent("sitidle"));
			p.Do("resume");
			Assert.Equal(1, p.Sent("sitactive"));
			p.At(6);
			Assert.Equal("Time Left: " + (BetEnd(scene) - 6), p.Label("TimerLabel"));
			// a bet placed after coming back still goes out with the round
			p.Do("chip 10");
			p.Do("bet 1 37");

			p.At(SendAt(scene));
			Assert.Equal(1, p.Table.Server.LastMD(scene).GetSFSArray("MDOS").Size());
			p.Frames(2);
			GameManager before = p.Game;
			p.Do("pause");
			Assert.Equal(2, p.Sent("sitidle"));
			Assert.Null(p.Table.Network.SfxServer.LastJoinedRoom);
			p.Do("resume");
			p.Frames(3);
			Assert.Equal(2, p.Sent("sitactive"));
			Assert.NotSame(before, p.Game);
			Assert.Equal(scene, Application.loadedLevelName);
			Assert.Equal(scene, p.Table.Network.SfxServer.LastJoinedRoom.Name);
			Assert.Empty(Engine.Errors);
		}
	}

	// Bets placed before a pause go out with their round, and only with it: a round where the
	// rebet is not taken sends nothing.
	[Theory, InlineData(T), InlineData(M)]
	public void PausedRoundBetsGoOutOnce(string scene)
	{
		using (var p = new Play(scene))
		{
			p.At(5);
			p.Do("chip 10");
			p.Do("bet 1 37");
			p.Do("pause");
			p.Do("resume");
			Round(p, scene);
			Assert.Equal(1, p.Table.Server.LastMD(scene).GetSFSArray("MDOS").Size());
			double balance = p.Table.Server.Balance("player1");
			p.At(5);
			p.At(SendAt(scene));
			p.Frames(2);
			Assert.Equal(0, p.Table.Server.LastMD(scene).GetSFSArray("MDOS").Size());
			Assert.Equal(balance, p.Table.Server.Balance("player1"));
			Assert.Empty(Engine.Errors);
		}
	}

	[Theory, InlineData(T), InlineData(M)]
	public void BackToLobby(string scene)
	{
		using (var p = new Play(scene))
		{
			p.At(5);
			p.Table.Server.TopUp("player1", 250);
			p.Do("lobby");
			p.Frames(2);
			Assert.Null(p.Table.Network.SfxServer.LastJoinedRoom);
			Assert.Equal(1, p.Sent("getchips"));
			Assert.Equal("Lobby", Application.loadedLevelName);
			Assert.Equal(10250, p.Table.Network.DRealChips);
			Assert.Empty(Engine.Errors);
		}
	}

	[Theory, InlineData(T), InlineData(M)]
	public void DroppedConnection(string scene)
	{
		using (var p = new Play(scene))
		{
			p.At(5);
			p.Do("drop");
			p.Frames(3);
			Assert.Equal("Login", Application.loadedLevelName);
			Assert.Null(p.Game);
			GameObject marker = new GameObject("marker");
			p.Frames(10);
			Assert.True(p.Shown("marker"));
			Assert.Empty(Engine.Errors);
		}
	}
}
