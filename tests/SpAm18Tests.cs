using UnityEngine;
using Xunit;

/// <summary>The jobs of the two 18-number scenes, played through the host's table.</summary>
public class SpAm18Tests
{
	private const string Timer = "SpecialAmRoulette18Timer";
	private const string Mini = "SpecialAmRoulette18MiniTimer";

	// Second the bets are sent, second betting ends, last second of the round.
	private static int Send(string scene) { return scene == Timer ? 54 : 33; }
	private static int Close(string scene) { return scene == Timer ? 60 : 40; }
	private static int End(string scene) { return scene == Timer ? 75 : 55; }

	// The server draws this pocket every round.
	private class Draw : System.Random
	{
		private readonly int pocket;
		public Draw(int pocket) { this.pocket = pocket; }
		public override int Next(int maxValue) { return pocket; }
	}

	// Bets go out, the result comes back and the ball settles.
	private static void PlayRound(Play p, string scene)
	{
		p.At(Send(scene));
		p.Frames(2);
		p.Seconds(9);
	}

	private static void EndRound(Play p, string scene)
	{
		p.At(End(scene) - 1);
		p.At(End(scene));
		p.At(End(scene) + 1);
	}

	[Theory, InlineData(Timer), InlineData(Mini)]
	public void EnterTableShowsBalancePlayerAndCountdown(string scene)
	{
		using (Play p = new Play(scene))
		{
			Assert.Equal(scene, Application.loadedLevelName);
			Assert.Equal("10000.00", p.Label("balanceLabel"));
			Assert.Equal("player1", p.Label("playerIDLabel"));
			p.At(10);
			Assert.Equal("Time Left: " + (Close(scene) - 10), p.Label("TimerLabel"));
			p.At(11);
			Assert.Equal("Time Left: " + (Close(scene) - 11), p.Label("TimerLabel"));
			Assert.Empty(Engine.Errors);
		}
	}

	[Theory, InlineData(Timer), InlineData(Mini)]
	public void ChipsAndBetsMoveLabelsAndRefusalsAlert(string scene)
	{
		using (Play p = new Play(scene))
		{
			p.At(5);
			p.Seconds(2);
			p.Do("bet 1 19");
			Assert.Equal("Minimum Bet Amount is :2", p.Label("AlertMsg"));
			p.Do("chip 10");
			p.Do("bet 1 19");
			p.Do("bet 2 1");
			p.Do("bet 7 2");
			Assert.Equal("30", p.Label("totalBetLabel"));
			Assert.Equal("9970.00", p.Label("balanceLabel"));
			// Split 1 covers pockets 1 and 4, dozen 2 pockets 7 to 12, "00" is pocket 19.
			double[] exposure = p.Field<double[]>("doublearrbets");
			Assert.Equal(new[] { 10.0, 5, 5, 10.0 / 6, 10.0 / 6 }, new[] { exposure[19], exposure[1], exposure[4], exposure[7], exposure[12] });
			p.Do("bet 1 5 5");
			p.Seconds(2);
			p.Do("bet 1 5 5");
			Assert.Equal("Maximum Bet Amount is :5", p.Label("AlertMsg"));
			p.Seconds(2);
			p.Do("chip 3k");
			p.Do("bet 1 1");
			p.Do("bet 1 1");
			Assert.EndsWith("bet is 5000", p.Label("AlertMsg"));
			p.Do("bet 1 2");
			p.Do("bet 1 3");
			p.Seconds(2);
			p.Do("bet 1 4");
			Assert.Equal("Insufficient Balance To Place Bet", p.Label("AlertMsg"));
			Assert.Equal("9035", p.Label("totalBetLabel"));
			Assert.Empty(Engine.Errors);
		}
	}

	[Theory, InlineData(Timer), InlineData(Mini)]
	public void RemoveOneBetThenClearByButtonAndKey(string scene)
	{
		using (Play p = new Play(scene))
		{
			p.Seconds(2);
			p.Do("chip 10");
			p.Do("bet 1 19");
			p.Do("bet 2 1");
			p.Do("remove 2 1");
			Assert.Equal("10", p.Label("totalBetLabel"));
			Assert.Equal("9990.00", p.Label("balanceLabel"));
			Assert.Equal(0, p.Field<double[]>("doublearrbets")[4]);
			p.Do("clear");
			Assert.Equal("10000.00", p.Label("balanceLabel"));
			p.Do("bet 7 2");
			p.Do("key C");
			Assert.Equal("10000.00", p.Label("balanceLabel"));
			Assert.Equal(0, p.Field<Sfs2X.Entities.Data.SFSArray>("allBets").Size());
			Assert.Null(GameObject.Find("ChipObj(Clone)"));
			Assert.Empty(Engine.Errors);
		}
	}

	[Theory, InlineData(Timer), InlineData(Mini)]
	public void DoubleByButtonAndKeyThenRebetNextRound(string scene)
	{
		using (Play p = new Play(scene))
		{
			p.Seconds(2);
			p.Do("chip 10");
			p.Do("bet 2 1");
			p.Do("double");
			Assert.Equal("20", p.Label("totalBetLabel"));
			p.Do("key D");
			Assert.Equal("40", p.Label("totalBetLabel"));
			Assert.Equal("9960.00", p.Label("balanceLabel"));
			PlayRound(p, scene);
			EndRound(p, scene);
			Assert.True(p.Shown("rebetButton"));
			double before = double.Parse(p.Label("balanceLabel"));
			p.Do("rebet");
			Assert.Equal("40", p.Label("totalBetLabel"));
			Assert.Equal(before - 40, double.Parse(p.Label("balanceLabel")));
			p.At(Send(scene));
			p.Frames(2);
			Assert.Equal(2, p.Sent("MD"));
			Sfs2X.Entities.Data.ISFSObject bet = p.Table.Server.LastMD(scene).GetSFSArray("MDOS").GetSFSObject(0);
			Assert.Equal("1", bet.GetUtfString("betPosition"));
			Assert.Equal(40, bet.GetDouble("betAmount"));
			Assert.Empty(Engine.Errors);
		}
	}

	[Theory, InlineData(Timer), InlineData(Mini)]
	public void FullRoundOnDoubleZeroSpinsPaysAndOpensNextRound(string scene)
	{
		using (Play p = new Play(scene))
		{
			p.Table.Server.Random = new Draw(19);
			p.Seconds(2);
			p.Do("chip 10");
			p.Do("bet 1 19");
			p.At(Send(scene) - 1);
			Assert.Equal(0, p.Sent("MD"));
			p.At(Send(scene));
			p.Frames(2);
			Assert.Equal(1, p.Sent("MD"));
			Assert.True(p.Game.BIsWheelRotating());
			Assert.Equal(Close(scene), p.Table.Network.timeValue);
			p.Seconds(9);
			Assert.False(p.Game.BIsWheelRotating());
			Assert.Equal(19, p.Field<BaseRotation>("innerWheel").result);
			Assert.Equal("00", p.Label("resultLabel"));
			Assert.Equal("360", p.Label("winLabel"));
			Assert.Equal(p.Table.Server.Balance("player1").ToString("00.00"), p.Label("balanceLabel"));
			Assert.Equal("10350.00", p.Label("balanceLabel"));
			Assert.Equal("\n00", p.Label("m_lBallPosLabel"));
			Assert.Equal("\n360", p.Label("m_lWonLabel"));
			EndRound(p, scene);
			Assert.Equal(0, p.Table.Network.timeValue);
			Assert.False(p.Table.Network.totflag);
			p.At(Close(scene) - 10);
			Assert.Equal(" 00", p.Label("previousResultsLabel"));
			Assert.Empty(Engine.Errors);
		}
	}

	[Theory, InlineData(Timer), InlineData(Mini)]
	public void HistoryWindowShownAndHidden(string scene)
	{
		using (Play p = new Play(scene))
		{
			Assert.False(p.Shown("HistoryWindow"));
			p.Do("history");
			Assert.True(p.Shown("HistoryWindow"));
			p.Do("hidehistory");
			Assert.False(p.Shown("HistoryWindow"));
			Assert.Empty(Engine.Errors);
		}
	}

	[Theory, InlineData(Timer, ""), InlineData(Mini, "350")]
	public void RulesWindowShownAndHiddenMiniFillsPayouts(string scene, string straight)
	{
		using (Play p = new Play(scene))
		{
			Assert.False(p.Shown("m_gRulesWindow"));
			p.Do("rules");
			Assert.True(p.Shown("m_gRulesWindow"));
			Assert.Equal(straight, p.Label("payoutforstraight"));
			p.Do("hiderules");
			Assert.False(p.Shown("m_gRulesWindow"));
			Assert.Empty(Engine.Errors);
		}
	}

	[Theory, InlineData(Timer), InlineData(Mini)]
	public void TopUpBlinksRefreshAndAcceptingAddsIt(string scene)
	{
		using (Play p = new Play(scene))
		{
			p.At(10);
			p.Do("topup 500");
			p.Frames(2);
			Assert.True(p.Shown("RefreshButton"));
			p.Do("refresh");
			Assert.Equal("10500.00", p.Label("balanceLabel"));
			Assert.False(p.Shown("RefreshButton"));
			Assert.Empty(Engine.Errors);
		}
	}

	[Theory, InlineData(Timer), InlineData(Mini)]
	public void TopUpDuringSpinIsTakenAtWheelStop(string scene)
	{
		using (Play p = new Play(scene))
		{
			p.At(5);
			p.Do("chip 10");
			p.Do("bet 1 3");
			p.At(Send(scene));
			p.Frames(2);
			p.Do("topup 500");
			Assert.False(p.Shown("RefreshButton"));
			p.Seconds(9);
			Assert.Equal(p.Table.Server.Balance("player1").ToString("00.00"), p.Label("balanceLabel"));
			Assert.Empty(Engine.Errors);
		}
	}

	[Theory, InlineData(Timer), InlineData(Mini)]
	public void PauseReportsIdleAndSpinPauseRejoinsAndReloads(string scene)
	{
		using (Play p = new Play(scene))
		{
			p.At(20);
			p.Do("pause");
			p.Do("resume");
			Assert.Equal(1, p.Sent("sitidle"));
			Assert.Equal(1, p.Sent("sitactive"));
			Assert.Equal(20, p.Table.Network.timeValue);
			// A bet placed after coming back is still sent.
			p.Do("chip 10");
			p.Do("bet 1 19");
			GameManager before = p.Game;
			p.At(Send(scene));
			p.Frames(2);
			Assert.Equal(1, p.Table.Server.LastMD(scene).GetSFSArray("MDOS").Size());
			p.Do("pause");
			Assert.Null(p.Table.Network.SfxServer.LastJoinedRoom);
			p.Do("resume");
			p.Frames(3);
			Assert.Equal(2, p.Sent("sitactive"));
			Assert.NotSame(before, p.Game);
			Assert.Equal(scene, Application.loadedLevelName);
			Assert.NotNull(p.Table.Network.SfxServer.LastJoinedRoom);
			Assert.Equal(0, p.Table.Network.timeValue);
			Assert.Empty(Engine.Errors);
		}
	}

	[Theory, InlineData(Timer), InlineData(Mini)]
	public void LobbyLeavesRoomAndTakesBalance(string scene)
	{
		using (Play p = new Play(scene))
		{
			p.Seconds(2);
			p.Do("chip 10");
			p.Do("bet 1 19");
			PlayRound(p, scene);
			p.Do("lobby");
			Assert.Null(p.Table.Network.SfxServer.LastJoinedRoom);
			p.Frames(2);
			Assert.Equal("Lobby", Application.loadedLevelName);
			Assert.Equal(1, p.Sent("getchips"));
			Assert.Equal(p.Table.Server.Balance("player1"), p.Table.Network.DRealChips);
			p.Do("play " + scene);
			p.Frames(3);
			Assert.Equal(p.Table.Server.Balance("player1").ToString("00.00"), p.Label("balanceLabel"));
			Assert.Empty(Engine.Errors);
		}
	}

	[Theory, InlineData(Timer), InlineData(Mini)]
	public void DroppedConnectionGoesToLoginOnce(string scene)
	{
		using (Play p = new Play(scene))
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
