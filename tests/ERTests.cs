using Sfs2X.Entities.Data;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The European roulette scenes: ERouletteTimer and its twin ERouletteMiniTimer.</summary>
public class ERTests
{
	public const string T = "ERouletteTimer", M = "ERouletteMiniTimer";

	// The second the bets go out, the end of betting and the end of the round.
	static int SendAt(string scene) { return scene == T ? 43 : 37; }
	static int BetEnd(string scene) { return scene == T ? 50 : 40; }
	static int End(Play p, string scene) { return scene == T ? p.Table.Network.Lucky36timervalue : p.Table.Network.Rouletteminitimervalue; }

	// Bets go out, "MR" comes back, the ball settles; then the round ends and the clock wraps to 0.
	static void Round(Play p, string scene)
	{
		p.At(SendAt(scene));
		p.Frames(2);
		p.Seconds(9);
		int end = End(p, scene);
		p.At(end - 1);
		p.At(end);
		p.At(end + 1);
	}

	[Theory, InlineData(T), InlineData(M)]
	public void EnterTable(string scene)
	{
		using (var p = new Play(scene))
		{
			Assert.Equal("10000.00", p.Label("balanceLabel"));
			Assert.Equal("player1", p.Label("playerIDLabel"));
			p.At(10);
			Assert.Equal("Time Left: " + (BetEnd(scene) - 10), p.Label("TimerLabel"));
			p.At(11);
			Assert.Equal("Time Left: " + (BetEnd(scene) - 11), p.Label("TimerLabel"));
			Assert.Empty(Engine.Errors);
		}
	}

	[Theory, InlineData(T), InlineData(M)]
	public void PlaceBetsAndRefusals(string scene)
	{
		using (var p = new Play(scene))
		{
			p.At(5);
			p.Do("bet 1 5");
			Assert.Equal("Minimum Bet Amount is :2", p.Label("AlertMsg"));
			Assert.Equal("10000.00", p.Label("balanceLabel"));
			p.Seconds(3);

			p.Do("chip 10");
			p.Do("bet 1 5");
			p.Do("bet 2 12");
			p.Do("bet 7 2");
			Assert.Equal("9970.00", p.Label("balanceLabel"));
			Assert.Equal("30", p.Label("totalBetLabel"));
			// split 12 is 2/5, dozen 2 is 13-24: each number carries its share
			double[] perNumber = p.Field<double[]>("doublearrbets");
			Assert.Equal(15, perNumber[5], 6);
			Assert.Equal(5, perNumber[2], 6);
			Assert.Equal(10.0 / 12, perNumber[13], 6);

			p.Do("bet 1 5 10");
			Assert.Equal("Maximum Bet Amount is :10", p.Label("AlertMsg"));
			p.Seconds(3);

			p.Do("chip 3k");
			p.Do("bet 1 6");
			p.Do("bet 1 7");
			p.Do("bet 1 8");
			Assert.Equal("970.00", p.Label("balanceLabel"));
			p.Do("bet 1 9");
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
			p.Do("bet 1 5");
			p.Do("bet 7 1");
			p.Do("remove 1 5");
			Assert.Equal("9990.00", p.Label("balanceLabel"));
			Assert.Equal("10", p.Label("totalBetLabel"));
			p.Do("clear");
			Assert.Equal("10000.00", p.Label("balanceLabel"));
			Assert.False(p.Shown("clearButton"));
			p.Do("bet 2 40");
			Assert.Equal("9990.00", p.Label("balanceLabel"));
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
			p.Do("bet 1 5");
			p.Do("double");
			Assert.Equal("20", p.Label("totalBetLabel"));
			p.Do("key D");
			Assert.Equal("40", p.Label("totalBetLabel"));
			Assert.Equal("9960.00", p.Label("balanceLabel"));

			Round(p, scene);
			Assert.True(p.Shown("rebetButton"));
			double balance = p.Table.Server.Balance("player1");
			p.At(3);
			p.Do("rebet");
			Assert.Equal("40", p.Label("totalBetLabel"));
			Assert.Equal(string.Format("{0:00.00}", balance - 40), p.Label("balanceLabel"));
			p.At(SendAt(scene));
			p.Frames(2);
			ISFSArray sent = p.Table.Server.LastMD(scene).GetSFSArray("MDOS");
			Assert.Equal(1, sent.Size());
			Assert.Equal(40, sent.GetSFSObject(0).GetDouble("betAmount"));
			Assert.Empty(Engine.Errors);
		}
	}

	[Theory, InlineData(T), InlineData(M)]
	public void FullRound(string scene)
	{
		using (var p = new Play(scene))
		{
			p.At(5);
			p.Do("chip 2");
			for (int n = 0; n <= 36; n++)
				p.Do("bet 1 " + n);
			Assert.Equal("9926.00", p.Label("balanceLabel"));
			p.At(SendAt(scene) - 1);
			Assert.Equal(0, p.Sent("MD"));
			p.At(SendAt(scene));
			Assert.Equal(1, p.Sent("MD"));
			Assert.Equal(37, p.Table.Server.LastMD(scene).GetSFSArray("MDOS").Size());
			p.Frames(2);
			Assert.True(p.Field<bool>("bIsWheelRotating"));
			Assert.Equal(BetEnd(scene), p.Table.Network.timeValue);
			p.Seconds(9);
			Assert.False(p.Field<bool>("bIsWheelRotating"));
			string result = p.Label("resultLabel");
			Assert.Equal(int.Parse(result), p.Field<BaseRotation>("innerWheel").result);
			Assert.Equal("72", p.Label("winLabel"));
			Assert.Equal("9998.00", p.Label("balanceLabel"));
			Assert.Equal(9998, p.Table.Server.Balance("player1"));
			Assert.Equal("\n" + result, p.Label("m_lBallPosLabel"));
			Assert.Equal("\n74", p.Label("m_lPlayLabel"));
			Assert.Equal("\n72", p.Label("m_lWonLabel"));
			Assert.Equal("\n" + p.Label("hid"), p.Label("m_lHandIDLabel"));

			int end = End(p, scene);
			p.At(end - 1);
			p.At(end);
			p.At(end + 1);
			Assert.Equal("Time Left: " + BetEnd(scene), p.Label("TimerLabel"));
			Assert.Equal(1, p.Sent("MD"));
			p.At(BetEnd(scene) - 5);
			Assert.Equal(" " + result, p.Label("previousResultsLabel"));
			Assert.Equal("", p.Label("resultLabel"));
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
			Assert.Equal("20", p.Label("payoutfordozen"));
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

	// A top-up that comes while the wheel turns is not offered on the button: its balance is taken when the wheel stops.
	[Theory, InlineData(T), InlineData(M)]
	public void TopUpDuringSpinLandsAtWheelStop(string scene)
	{
		using (var p = new Play(scene))
		{
			p.At(SendAt(scene));
			p.Frames(2);
			p.Do("topup 100");
			Assert.False(p.Shown("RefreshButton"));
			Assert.Equal("10000.00", p.Label("balanceLabel"));
			p.Seconds(9);
			Assert.Equal("10100.00", p.Label("balanceLabel"));
			Assert.False(p.Shown("RefreshButton"));
			Assert.Empty(Engine.Errors);
		}
	}

	[Theory, InlineData(T), InlineData(M)]
	public void PauseAndResume(string scene)
	{
		using (var p = new Play(scene))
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
			p.At(SendAt(scene));
			p.Frames(2);
			Assert.Equal(1, p.Table.Server.LastMD(scene).GetSFSArray("MDOS").Size());
			GameManager before = p.Game;
			p.Do("pause");
			Assert.Equal(2, p.Sent("sitidle"));
			p.Do("resume");
			p.Frames(3);
			Assert.Equal(2, p.Sent("sitactive"));
			Assert.NotNull(p.Game);
			Assert.NotSame(before, p.Game);
			Assert.Equal(scene, Application.loadedLevelName);
			Assert.Empty(Engine.Errors);
		}
	}

	[Theory, InlineData(T), InlineData(M)]
	public void BackToLobby(string scene)
	{
		using (var p = new Play(scene))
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
			Assert.Empty(Engine.Errors);
		}
	}
}
