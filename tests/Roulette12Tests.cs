using Sfs2X.Entities.Data;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The 12-number scene SpecialRoulette12Timer: betting ends at 30, bets go out at 27.</summary>
public class Roulette12Tests
{
	const string S = "SpecialRoulette12Timer";
	const int SendAt = 27, BetEnd = 30;

	// Bets go out, "MR" comes back, the ball settles; then the round ends and the clock wraps to 0.
	static void Round(Play p)
	{
		p.At(SendAt);
		p.Frames(2);
		p.Seconds(9);
		int end = p.Table.Network.Specialroulette12value;
		p.At(end - 1);
		p.At(end);
		p.At(end + 1);
	}

	[Fact]
	public void EnterTable()
	{
		using (var p = new Play(S))
		{
			Assert.Equal("10000.00", p.Label("balanceLabel"));
			Assert.Equal("player1", p.Label("playerIDLabel"));
			p.At(10);
			Assert.Equal("Time Left: 20", p.Label("TimerLabel"));
			p.At(11);
			Assert.Equal("Time Left: 19", p.Label("TimerLabel"));
			Assert.Empty(Engine.Errors);
		}
	}

	[Fact]
	public void PlaceBetsAndRefusals()
	{
		using (var p = new Play(S))
		{
			p.At(5);
			p.Do("bet 1 5");
			Assert.Equal("Minimum Bet Amount is :2", p.Label("AlertMsg"));
			Assert.Equal("10000.00", p.Label("balanceLabel"));
			p.Seconds(2);

			p.Do("chip 10");
			p.Do("bet 1 5");
			p.Do("bet 2 3");
			p.Do("bet 2 12");
			p.Do("bet 4 4");
			Assert.Equal("9960.00", p.Label("balanceLabel"));
			Assert.Equal("40", p.Label("totalBetLabel"));
			// split 3 is 7/10, split 12 is 7/8, corner 4 is 2/3/5/6: each number carries its share
			double[] perNumber = p.Field<double[]>("doublearrbets");
			Assert.Equal(10, perNumber[7], 6);
			Assert.Equal(5, perNumber[10], 6);
			Assert.Equal(5, perNumber[8], 6);
			Assert.Equal(12.5, perNumber[5], 6);
			Assert.Equal(2.5, perNumber[3], 6);

			p.Do("bet 2 3 15");
			Assert.Equal("Will Reach Max Bet Limit With This Chip, So Try With Another Chip!", p.Label("AlertMsg"));
			Assert.Equal("9960.00", p.Label("balanceLabel"));
			p.Seconds(2);

			p.Do("chip 3k");
			p.Do("bet 0 1");
			p.Do("bet 0 2");
			p.Do("bet 7 3");
			Assert.Equal("960.00", p.Label("balanceLabel"));
			p.Do("bet 8 1");
			Assert.Equal("Insufficient Balance To Place Bet", p.Label("AlertMsg"));
			Assert.Equal("960.00", p.Label("balanceLabel"));
			Assert.Empty(Engine.Errors);
		}
	}

	[Fact]
	public void RemoveAndClear()
	{
		using (var p = new Play(S))
		{
			p.At(5);
			p.Do("chip 10");
			p.Do("bet 1 5");
			p.Do("bet 4 1");
			p.Do("remove 1 5");
			Assert.Equal("9990.00", p.Label("balanceLabel"));
			Assert.Equal("10", p.Label("totalBetLabel"));
			p.Do("clear");
			Assert.Equal("10000.00", p.Label("balanceLabel"));
			Assert.False(p.Shown("clearButton"));
			p.Do("bet 2 10");
			Assert.Equal("9990.00", p.Label("balanceLabel"));
			p.Do("key C");
			Assert.Equal("10000.00", p.Label("balanceLabel"));
			Assert.Equal("", p.Label("totalBetLabel"));
			Assert.Empty(Engine.Errors);
		}
	}

	[Fact]
	public void DoubleAndRebet()
	{
		using (var p = new Play(S))
		{
			p.At(5);
			p.Do("chip 10");
			p.Do("bet 1 5");
			p.Do("double");
			Assert.Equal("20", p.Label("totalBetLabel"));
			p.Do("key D");
			Assert.Equal("40", p.Label("totalBetLabel"));
			Assert.Equal("9960.00", p.Label("balanceLabel"));

			Round(p);
			Assert.True(p.Shown("rebetButton"));
			double balance = p.Table.Server.Balance("player1");
			p.At(3);
			p.Do("rebet");
			Assert.Equal("40", p.Label("totalBetLabel"));
			Assert.Equal(string.Format("{0:00.00}", balance - 40), p.Label("balanceLabel"));
			p.At(SendAt);
			p.Frames(2);
			ISFSArray sent = p.Table.Server.LastMD(S).GetSFSArray("MDOS");
			Assert.Equal(1, sent.Size());
			Assert.Equal(40, sent.GetSFSObject(0).GetDouble("betAmount"));
			Assert.Empty(Engine.Errors);
		}
	}

	[Fact]
	public void FullRound()
	{
		using (var p = new Play(S))
		{
			p.At(5);
			p.Do("chip 2");
			for (int n = 0; n <= 12; n++)
				p.Do("bet 1 " + n);
			Assert.Equal("9974.00", p.Label("balanceLabel"));
			p.At(SendAt - 1);
			Assert.Equal(0, p.Sent("MD"));
			p.At(SendAt);
			Assert.Equal(1, p.Sent("MD"));
			Assert.Equal(13, p.Table.Server.LastMD(S).GetSFSArray("MDOS").Size());
			p.Frames(2);
			Assert.True(p.Field<bool>("bIsWheelRotating"));
			Assert.Equal(BetEnd, p.Table.Network.timeValue);
			p.Seconds(9);
			Assert.False(p.Field<bool>("bIsWheelRotating"));
			string result = p.Label("resultLabel");
			Assert.Equal(int.Parse(result), p.Field<BaseRotation>("innerWheel").result);
			Assert.Equal("72", p.Label("winLabel"));
			Assert.Equal("10046.00", p.Label("balanceLabel"));
			Assert.Equal(10046, p.Table.Server.Balance("player1"));
			Assert.Equal("\n" + result, p.Label("m_lBallPosLabel"));
			Assert.Equal("\n26", p.Label("m_lPlayLabel"));
			Assert.Equal("\n72", p.Label("m_lWonLabel"));
			Assert.Equal("\n" + p.Label("hid"), p.Label("m_lHandIDLabel"));

			int end = p.Table.Network.Specialroulette12value;
			p.At(end - 1);
			p.At(end);
			p.At(end + 1);
			Assert.Equal("Time Left: " + BetEnd, p.Label("TimerLabel"));
			Assert.Equal(1, p.Sent("MD"));
			p.At(BetEnd - 5);
			Assert.Equal(" " + result, p.Label("previousResultsLabel"));
			Assert.Equal("", p.Label("resultLabel"));
			Assert.Empty(Engine.Errors);
		}
	}

	[Fact]
	public void History()
	{
		using (var p = new Play(S))
		{
			p.At(5);
			p.Do("history");
			Assert.True(p.Shown("HistoryWindow"));
			p.Do("hidehistory");
			Assert.False(p.Shown("HistoryWindow"));
			Assert.Empty(Engine.Errors);
		}
	}

	// payoutforsix is the six-number bet (type 7 covers 1-6, 4-9 or 7-12): it pays as a six-line.
	[Fact]
	public void Rules()
	{
		using (var p = new Play(S))
		{
			p.At(5);
			p.Do("rules");
			Assert.True(p.Shown("m_gRulesWindow"));
			Assert.Equal("350", p.Label("payoutforstraight"));
			Assert.Equal("80", p.Label("payoutforcorner"));
			Assert.Equal("10", p.Label("payoutforevenodd"));
			Assert.Equal("50", p.Label("payoutforsix"));
			p.Do("hiderules");
			Assert.False(p.Shown("m_gRulesWindow"));
			Assert.Empty(Engine.Errors);
		}
	}

	[Fact]
	public void RefreshChips()
	{
		using (var p = new Play(S))
		{
			p.At(5);
			p.Do("topup 500");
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

	[Fact]
	public void PauseAndResume()
	{
		using (var p = new Play(S))
		{
			p.At(5);
			p.Do("chip 10");
			p.Do("bet 1 5");
			p.Do("pause");
			Assert.Equal(1, p.Sent("sitidle"));
			p.Do("resume");
			Assert.Equal(1, p.Sent("sitactive"));
			Assert.True(p.Shown("clearButton"));

			// paused during the spin: the room is left, and on resume rejoined and the scene reloaded
			p.At(SendAt);
			p.Frames(2);
			Assert.Equal(1, p.Table.Server.LastMD(S).GetSFSArray("MDOS").Size());
			GameManager before = p.Game;
			p.Do("pause");
			Assert.Equal(2, p.Sent("sitidle"));
			p.Do("resume");
			p.Frames(3);
			Assert.Equal(2, p.Sent("sitactive"));
			Assert.NotNull(p.Game);
			Assert.NotSame(before, p.Game);
			Assert.Equal(S, Application.loadedLevelName);
			Assert.Empty(Engine.Errors);
		}
	}

	// A pause with an empty table must not make the chips placed after it be refunded at 27.
	[Fact]
	public void BetPlacedAfterResumeIsSent()
	{
		using (var p = new Play(S))
		{
			p.At(5);
			p.Do("pause");
			p.Do("resume");
			p.Do("chip 10");
			p.Do("bet 1 5");
			p.At(SendAt);
			Assert.Equal(1, p.Table.Server.LastMD(S).GetSFSArray("MDOS").Size());
			Assert.Equal("9990.00", p.Label("balanceLabel"));
			Assert.Empty(Engine.Errors);
		}
	}

	[Fact]
	public void BackToLobby()
	{
		using (var p = new Play(S))
		{
			p.At(5);
			p.Table.Network.DRealChips = 0;
			p.Do("lobby");
			Assert.Null(p.Table.Network.SfxServer.LastJoinedRoom);
			p.Frames(2);
			Assert.Equal(1, p.Sent("getchips"));
			Assert.Equal("Lobby", Application.loadedLevelName);
			Assert.Equal(10000, p.Table.Network.DRealChips);
			Assert.Empty(Engine.Errors);
		}
	}

	[Fact]
	public void DroppedConnectionGoesToLoginOnce()
	{
		using (var p = new Play(S))
		{
			p.At(5);
			int loads = 0;
			System.Action<string> build = Engine.LevelBuilder;
			Engine.LevelBuilder = level => { if (level == "Login") loads++; build(level); };
			p.Do("drop");
			p.Frames(5);
			Assert.Equal(1, loads);
			Assert.Equal("Login", Application.loadedLevelName);
			Assert.Null(p.Game);
			Assert.Empty(Engine.Errors);
		}
	}
}
