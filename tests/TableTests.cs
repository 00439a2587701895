/*
 * Checks behaviour common to all eight scenes, each theory running once per name in Scenes, plus
 * one fact in ERouletteMiniTimer. Every test drives the scene through Play: At puts the round
 * clock at a second, Do issues a command and asserts that the host accepted it, and Label, Shown
 * and Field read the screen and private fields. The tests cover entering the table and its
 * countdown, doubling and rebetting, history, top-ups, pausing, held and removed bets, the lobby
 * round trip and a dropped connection, and most end by checking that Engine.Errors is empty.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>What every scene plays with the same clicks, each run in all eight scenes.</summary>
public class TableTests
{
	/// <summary>
	/// Each name must be a key of Play's clock table, which gives the scene its send and
	/// betting-end seconds; a name missing there would make SendAt and BetEnd throw.
	/// </summary>
	public static readonly TheoryData<string> Scenes = new TheoryData<string>
	{
		"DoubleChanceTimer", "ERouletteTimer", "ERouletteMiniTimer", "SpecialAmRouletteTimer",
		"SpecialAmRouletteMiniTimer", "SpecialAmRoulette18Timer", "SpecialAmRoulette18MiniTimer", "SpecialRoulette12Timer",
	};

	[Theory, MemberData(nameof(Scenes))]
	public void EnterTableShowsBalancePlayerAndCountdown(string scene)
	{
		using (Play p = new Play(scene))
		{
			Assert.Equal(scene, Application.loadedLevelName);
			Assert.Equal("10000.00", p.Label("balanceLabel"));
			Assert.Equal("player1", p.Label("playerIDLabel"));
			Assert.Equal("Time Left: " + p.BetEnd, p.Label("TimerLabel"));
			p.At(10);
			// The countdown shows BetEnd minus the clock: in DoubleChanceTimer, 60 - 10 = 50.
			Assert.Equal("Time Left: " + (p.BetEnd - 10), p.Label("TimerLabel"));
			p.At(11);
			Assert.Equal("Time Left: " + (p.BetEnd - 11), p.Label("TimerLabel"));
			Assert.Empty(Engine.Errors);
		}
	}

	// The host clicks only what is on screen: in the first round there is nothing to rebet.
	[Fact]
	public void RebetWhileItsButtonIsHiddenIsRefused()
	{
		using (Play p = new Play("ERouletteMiniTimer"))
		{
			p.At(5);
			p.Do("chip 10");
			p.Do("bet 1 5");
			Assert.False(p.Shown("rebetButton"));
			// Command is called directly because Do asserts acceptance; the host refuses a click
			// on a hidden button, so it returns false and the frame is run by hand.
			Assert.False(p.Table.Command("rebet"));
			p.Frames(1);
			Assert.Equal("9990.00", p.Label("balanceLabel"));
			Assert.Equal("10", p.Label("totalBetLabel"));
		}
	}

	[Theory, MemberData(nameof(Scenes))]
	public void DoubleByButtonAndKeyThenRebetNextRound(string scene)
	{
		using (Play p = new Play(scene))
		{
			p.At(5);
			p.Do("chip 10");
			p.Do("bet 1 5");
			p.Do("double");
			Assert.Equal("20", p.Label("totalBetLabel"));
			p.Do("key D");
			// The button doubles 10 to 20 and the key doubles again to 40, taking 9960 from 10000.
			Assert.Equal("40", p.Label("totalBetLabel"));
			Assert.Equal("9960.00", p.Label("balanceLabel"));
			p.Spin();
			p.EndRound();
			Assert.True(p.Shown("rebetButton"));
			double balance = p.Table.Server.Balance("player1");
			// Second 3 falls inside the next round's betting time, after the wrap to 0.
			p.At(3);
			p.Do("rebet");
			Assert.Equal("40", p.Label("totalBetLabel"));
			Assert.Equal(string.Format("{0:00.00}", balance - 40), p.Label("balanceLabel"));
			p.At(p.SendAt);
			p.Frames(2);
			Assert.Equal(2, p.Sent("MD"));
			Sfs2X.Entities.Data.ISFSArray sent = p.Table.Server.LastMD(scene).GetSFSArray("MDOS");
			Assert.Equal(1, sent.Size());
			Assert.Equal("5", sent.GetSFSObject(0).GetUtfString("betPosition"));
			// The doubled straight goes out as one bet of 40 on position 5, not as several chips.
			Assert.Equal(40, sent.GetSFSObject(0).GetDouble("betAmount"));
			Assert.Empty(Engine.Errors);
		}
	}

	[Theory, MemberData(nameof(Scenes))]
	public void HistoryWindowShownAndHidden(string scene)
	{
		using (Play p = new Play(scene))
		{
			p.At(5);
			Assert.False(p.Shown("HistoryWindow"));
			p.Do("history");
			Assert.True(p.Shown("HistoryWindow"));
			p.Do("hidehistory");
			Assert.False(p.Shown("HistoryWindow"));
			Assert.Empty(Engine.Errors);
		}
	}

	[Theory, MemberData(nameof(Scenes))]
	public void TopUpBlinksRefreshAndAcceptingAddsIt(string scene)
	{
		using (Play p = new Play(scene))
		{
			p.At(5);
			p.Do("topup 500");
			p.Frames(1);
			Assert.True(p.Shown("RefreshButton"));
			Image button = GameObject.Find("RefreshButton").GetComponent<Image>();
			string first = button.sprite.name;
			// Half a second is 25 frames of 20 ms, long enough here for the button's sprite to
			// change.
			p.Seconds(0.5f);
			Assert.NotEqual(first, button.sprite.name);
			p.Do("refresh");
			Assert.False(p.Shown("RefreshButton"));
			Assert.Equal("10500.00", p.Label("balanceLabel"));
			Assert.Empty(Engine.Errors);
		}
	}

	// A top-up that comes while the wheel turns is not offered on the button: its balance is taken when the wheel stops.
	[Theory, MemberData(nameof(Scenes))]
	public void TopUpDuringSpinIsTakenAtWheelStop(string scene)
	{
		using (Play p = new Play(scene))
		{
			// Two frames after the send second, the wheel is turning when the top-up arrives.
			p.At(p.SendAt);
			p.Frames(2);
			p.Do("topup 100");
			Assert.False(p.Shown("RefreshButton"));
			Assert.Equal("10000.00", p.Label("balanceLabel"));
			// Twelve seconds take the wheel to its stop, where the 100 is added without the
			// refresh button.
			p.Seconds(12);
			Assert.Equal("10100.00", p.Label("balanceLabel"));
			Assert.False(p.Shown("RefreshButton"));
			Assert.Empty(Engine.Errors);
		}
	}

	// Paused with bets during betting they stay; paused during the spin the room is left, then
	// rejoined and the scene reloaded.
	[Theory, MemberData(nameof(Scenes))]
	public void PauseReportsIdleAndSpinPauseRejoinsAndReloads(string scene)
	{
		using (Play p = new Play(scene))
		{
			p.At(20);
			p.Do("chip 10");
			p.Do("bet 1 5");
			p.Do("pause");
			Assert.Equal(1, p.Sent("sitidle"));
			p.Do("resume");
			Assert.Equal(1, p.Sent("sitactive"));
			// The clock is held, so resuming keeps second 20 and the placed bet.
			Assert.Equal(20, p.Table.Network.timeValue);
			Assert.True(p.Shown("clearButton"));
			p.At(p.SendAt);
			p.Frames(2);
			Assert.Equal(1, p.Table.Server.LastMD(scene).GetSFSArray("MDOS").Size());
			GameManager before = p.Game;
			p.Do("pause");
			Assert.Equal(2, p.Sent("sitidle"));
			// A pause during the spin leaves the room, so no room is left recorded as joined.
			Assert.Null(p.Table.Network.SfxServer.LastJoinedRoom);
			p.Do("resume");
			p.Frames(3);
			Assert.Equal(2, p.Sent("sitactive"));
			Assert.NotNull(p.Game);
			Assert.NotSame(before, p.Game);
			Assert.Equal(scene, Application.loadedLevelName);
			Assert.Equal(scene, p.Table.Network.SfxServer.LastJoinedRoom.Name);
			Assert.Equal(0, p.Table.Network.timeValue);
			// The reloaded scene's old instance no longer hears the server.
			p.Do("topup 100");
			// Field is given the old GameManager, so this reads that instance; its tempDBalance
			// stays 0.
			Assert.Equal(0, p.Field<double>("tempDBalance", before));
			Assert.Empty(Engine.Errors);
		}
	}

	// A pause with an empty table must not make the chips placed after it be refunded at the send second.
	[Theory, MemberData(nameof(Scenes))]
	public void BetPlacedAfterEmptyPauseIsSent(string scene)
	{
		using (Play p = new Play(scene))
		{
			p.At(5);
			p.Do("pause");
			p.Do("resume");
			p.Do("chip 10");
			p.Do("bet 1 5");
			p.At(p.SendAt);
			Assert.Equal(1, p.Table.Server.LastMD(scene).GetSFSArray("MDOS").Size());
			Assert.Equal("9990.00", p.Label("balanceLabel"));
			Assert.Empty(Engine.Errors);
		}
	}

	// Bets placed before a pause go out with their round, and only with it: a round where the
	// rebet is not taken sends nothing.
	[Theory, MemberData(nameof(Scenes))]
	public void BetsPausedInTheirRoundGoOutOnce(string scene)
	{
		using (Play p = new Play(scene))
		{
			p.At(5);
			p.Do("chip 10");
			p.Do("bet 1 5");
			p.Do("pause");
			p.Do("resume");
			p.Spin();
			p.EndRound();
			Assert.Equal(1, p.Table.Server.LastMD(scene).GetSFSArray("MDOS").Size());
			double balance = p.Table.Server.Balance("player1");
			p.At(5);
			p.At(p.SendAt);
			p.Frames(2);
			// The next round sends an MD with no bets, and the balance does not move.
			Assert.Equal(0, p.Table.Server.LastMD(scene).GetSFSArray("MDOS").Size());
			Assert.Equal(balance, p.Table.Server.Balance("player1"));
			Assert.Empty(Engine.Errors);
		}
	}

	// Taking one held bet off plays the rest this round, charged once: Rebet is no longer offered.
	[Theory, MemberData(nameof(Scenes))]
	public void RemovingAHeldBetPlaysTheRest(string scene)
	{
		using (Play p = new Play(scene))
		{
			p.At(5);
			p.Do("chip 10");
			p.Do("bet 1 5");
			p.Do("bet 1 6");
			p.Spin();
			p.EndRound();
			double balance = p.Table.Server.Balance("player1");
			p.At(3);
			p.Do("remove 1 5");
			Assert.False(p.Shown("rebetButton"));
			p.Do("bet 1 7");
			// Only the held 6 and the new 7 are charged, 10 each, so the balance drops by 20, and
			// both go out in the MD.
			Assert.Equal(string.Format("{0:00.00}", balance - 20), p.Label("balanceLabel"));
			p.At(p.SendAt);
			p.Frames(2);
			Assert.Equal(2, p.Table.Server.LastMD(scene).GetSFSArray("MDOS").Size());
			Assert.Empty(Engine.Errors);
		}
	}

	[Theory, MemberData(nameof(Scenes))]
	public void LobbyLeavesRoomTakesBalanceThenTableAgain(string scene)
	{
		using (Play p = new Play(scene))
		{
			p.At(5);
			p.Do("chip 10");
			p.Do("bet 1 5");
			p.Spin();
			// The chips figure is zeroed first, so the assertion below proves it was set again
			// after going to the lobby.
			p.Table.Network.DRealChips = 0;
			p.Do("lobby");
			Assert.Null(p.Table.Network.SfxServer.LastJoinedRoom);
			p.Frames(2);
			Assert.Equal(1, p.Sent("getchips"));
			Assert.Equal("Lobby", Application.loadedLevelName);
			Assert.Equal(p.Table.Server.Balance("player1"), p.Table.Network.DRealChips);
			// Returning loads the scene again, and its balance label shows the server's balance.
			p.Do("play " + scene);
			p.Frames(3);
			Assert.Equal(scene, Application.loadedLevelName);
			Assert.Equal(p.Table.Server.Balance("player1").ToString("00.00"), p.Label("balanceLabel"));
			Assert.Empty(Engine.Errors);
		}
	}

	[Theory, MemberData(nameof(Scenes))]
	public void DroppedConnectionGoesToLoginOnce(string scene)
	{
		using (Play p = new Play(scene))
		{
			p.At(5);
			// Loads counts scene loads; the drop must add exactly one, the Login scene, within
			// five frames.
			int loads = p.Table.Loads;
			p.Do("drop");
			p.Frames(5);
			Assert.Equal(loads + 1, p.Table.Loads);
			Assert.Equal("Login", Application.loadedLevelName);
			// With the Login scene loaded, there is no GameManager left.
			Assert.Null(p.Game);
			Assert.Empty(Engine.Errors);
		}
	}
}
