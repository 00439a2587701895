using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The jobs of the DoubleChanceTimer scene, played through the host's table.</summary>
public class DoubleChanceTests
{
	private const string Scene = "DoubleChanceTimer";

	// Bets, sends at 54, takes the result and lets both wheels stop on it.
	private static void PlayRound(Play p)
	{
		p.At(54);
		p.Frames(2);
		p.Seconds(12);
	}

	private static void EndRound(Play p)
	{
		p.At(74);
		p.At(75);
		p.At(76);
	}

	[Fact]
	public void EnterTableShowsBalancePlayerAndCountdown()
	{
		using (Play p = new Play(Scene))
		{
			Assert.Equal(Scene, Application.loadedLevelName);
			Assert.Equal("10000.00", p.Label("balanceLabel"));
			Assert.Equal("player1", p.Label("playerIDLabel"));
			p.At(10);
			string first = p.Label("TimerLabel");
			p.At(11);
			Assert.NotEqual(first, p.Label("TimerLabel"));
			Assert.Empty(Engine.Errors);
		}
	}

	[Fact]
	public void ChipsAndBetsMoveLabelsAndRefusalsAlert()
	{
		using (Play p = new Play(Scene))
		{
			p.At(5);
			p.Seconds(2);
			p.Do("bet 1 47");
			Assert.Equal("Minimum play amount is 2 Board Bet position", p.Label("AlertMsg"));
			p.Seconds(2);
			p.Do("chip 100");
			p.Do("bet 1 47");
			p.Do("bet 1 12");
			Assert.Equal("200", p.Label("totalBetLabel"));
			Assert.Equal("9800.00", p.Label("balanceLabel"));
			p.Do("bet 1 33 50");
			Assert.Equal("Maximum play amount is 50 Board Bet position", p.Label("AlertMsg"));
			p.Seconds(2);
			p.Do("chip 3k");
			p.Do("bet 1 01");
			p.Do("bet 1 02");
			p.Do("bet 1 03");
			p.Seconds(2);
			p.Do("bet 1 04");
			Assert.Equal("Insufficient Balance To Place Bet", p.Label("AlertMsg"));
			Assert.Empty(Engine.Errors);
		}
	}

	[Fact]
	public void RemoveOneBetThenClearByButtonAndKey()
	{
		using (Play p = new Play(Scene))
		{
			p.At(5);
			p.Do("chip 10");
			p.Do("bet 1 47");
			p.Do("bet 1 12");
			p.Do("remove 1 47");
			Assert.Equal("10", p.Label("totalBetLabel"));
			Assert.Equal("9990.00", p.Label("balanceLabel"));
			p.Do("clear");
			Assert.Equal("10000.00", p.Label("balanceLabel"));
			p.Do("bet 1 12");
			p.Do("key C");
			Assert.Equal("10000.00", p.Label("balanceLabel"));
			Assert.Equal(0, p.Field<Sfs2X.Entities.Data.SFSArray>("allBets").Size());
		}
	}

	[Fact]
	public void DoubleByButtonAndKeyThenRebetNextRound()
	{
		using (Play p = new Play(Scene))
		{
			p.At(5);
			p.Do("chip 10");
			p.Do("bet 1 47");
			p.Do("double");
			Assert.Equal("20", p.Label("totalBetLabel"));
			p.Do("key D");
			Assert.Equal("40", p.Label("totalBetLabel"));
			Assert.Equal("9960.00", p.Label("balanceLabel"));
			PlayRound(p);
			EndRound(p);
			Assert.True(GameObject.Find("rebetButton") != null);
			string before = p.Label("balanceLabel");
			p.Do("rebet");
			Assert.Equal("40", p.Label("totalBetLabel"));
			Assert.Equal(double.Parse(before) - 40, double.Parse(p.Label("balanceLabel")));
			p.At(54);
			p.Frames(2);
			Assert.Equal(2, p.Sent("MD"));
			Assert.Equal(40, p.Table.Server.LastMD(Scene).GetSFSArray("MDOS").GetSFSObject(0).GetDouble("betAmount"));
		}
	}

	[Fact]
	public void FullRoundSendsBetsShowsBothWheelsAndPays()
	{
		using (Play p = new Play(Scene))
		{
			p.At(5);
			p.Do("chip 10");
			p.Do("bet 1 47");
			p.At(53);
			Assert.Equal(0, p.Sent("MD"));
			PlayRound(p);
			Assert.Equal(1, p.Sent("MD"));
			string outer = p.Label("OuterResultLabel").Trim();
			string inner = p.Label("InnerResultLabel").Trim();
			Assert.Equal(outer + inner, p.Label("TextResult"));
			double balance = p.Table.Server.Balance("player1");
			Assert.Equal(balance.ToString("00.00"), p.Label("balanceLabel"));
			Assert.Equal(outer + inner == "47" ? "360" : "0", p.Label("winLabel"));
			Assert.Equal("\n" + outer + " , " + inner, p.Label("m_lBallPosLabel"));
			Assert.False(p.Game.BIsWheelRotating());
			EndRound(p);
			Assert.Equal(0, p.Table.Network.timeValue);
			Assert.False(p.Table.Network.totflag);
			Assert.Equal("Please click on Rebet button", p.Label("AlertMsg"));
			Assert.Empty(Engine.Errors);
		}
	}

	[Fact]
	public void HistoryWindowShownAndHidden()
	{
		using (Play p = new Play(Scene))
		{
			Assert.False(p.Shown("HistoryWindow"));
			p.Do("history");
			Assert.True(p.Shown("HistoryWindow"));
			p.Do("hidehistory");
			Assert.False(p.Shown("HistoryWindow"));
		}
	}

	[Fact]
	public void TopUpBlinksRefreshAndAcceptingAddsIt()
	{
		using (Play p = new Play(Scene))
		{
			p.At(10);
			p.Table.Command("topup 500");
			p.Frames(2);
			Assert.True(p.Shown("RefreshButton"));
			p.Do("refresh");
			Assert.Equal("10500.00", p.Label("balanceLabel"));
			Assert.False(p.Shown("RefreshButton"));
		}
	}

	[Fact]
	public void PauseReportsIdleAndSpinPauseRejoinsAndReloads()
	{
		using (Play p = new Play(Scene))
		{
			p.At(20);
			p.Do("pause");
			p.Do("resume");
			Assert.Equal(1, p.Sent("sitidle"));
			Assert.Equal(1, p.Sent("sitactive"));
			Assert.Equal(20, p.Table.Network.timeValue);
			p.Do("chip 10");
			p.Do("bet 1 47");
			GameManager before = p.Game;
			PlayRound(p);
			p.At(62);
			p.Do("pause");
			p.Do("resume");
			p.Frames(3);
			Assert.Equal(2, p.Sent("sitactive"));
			Assert.Equal(1, p.Table.Server.LastMD(Scene).GetSFSArray("MDOS").Size());
			Assert.NotSame(before, p.Game);
			Assert.Equal(Scene, Application.loadedLevelName);
			Assert.Equal(0, p.Table.Network.timeValue);
		}
	}

	[Fact]
	public void BetsPausedInTheirRoundGoOutOnce()
	{
		using (Play p = new Play(Scene))
		{
			p.At(5);
			p.Do("chip 10");
			p.Do("bet 1 47");
			p.Do("pause");
			p.Do("resume");
			PlayRound(p);
			EndRound(p);
			double balance = p.Table.Server.Balance("player1");
			p.At(5);
			p.At(54);
			p.Frames(2);
			Assert.Equal(0, p.Table.Server.LastMD(Scene).GetSFSArray("MDOS").Size());
			Assert.Equal(balance, p.Table.Server.Balance("player1"));
		}
	}

	[Fact]
	public void LobbyLeavesRoomAndTakesBalanceThenAnotherScene()
	{
		using (Play p = new Play(Scene))
		{
			p.At(5);
			p.Do("chip 10");
			p.Do("bet 1 47");
			PlayRound(p);
			p.Do("lobby");
			p.Frames(2);
			Assert.Equal("Lobby", Application.loadedLevelName);
			Assert.Equal(1, p.Sent("getchips"));
			Assert.Equal(p.Table.Server.Balance("player1"), p.Table.Network.DRealChips);
			p.Do("play " + Scene);
			p.Frames(3);
			Assert.Equal(Scene, Application.loadedLevelName);
			Assert.Equal(p.Table.Server.Balance("player1").ToString("00.00"), p.Label("balanceLabel"));
		}
	}

	[Fact]
	public void DroppedConnectionGoesToLoginOnce()
	{
		using (Play p = new Play(Scene))
		{
			int loads = 0;
			System.Action<string> build = Engine.LevelBuilder;
			Engine.LevelBuilder = level => { if (level == "Login") loads++; build(level); };
			p.At(10);
			p.Do("drop");
			p.Frames(5);
			Assert.Equal("Login", Application.loadedLevelName);
			Assert.Equal(1, loads);
		}
	}
}
