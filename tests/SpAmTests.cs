/*
 * Runs each American double-zero test in SpecialAmRouletteTimer and SpecialAmRouletteMiniTimer.
 * Play moves the round clock and reads labels and reflected fields. The DoubleZero subclass
 * replaces the server's random so the full round lands on 37, and its payout and history lines can
 * be checked as fixed text. The tests cover placing and refusing bets with per-number exposure,
 * removal and clearing, a full round with a straight on each of 0 to 37, and the payout labels of
 * the rules window.
 */
using Sfs2X.Entities.Data;
using UnityEngine;
using Xunit;

/// <summary>The American double-zero scenes: SpecialAmRouletteTimer and its twin SpecialAmRouletteMiniTimer.</summary>
public class SpAmTests
{
	public const string T = "SpecialAmRouletteTimer", M = "SpecialAmRouletteMiniTimer";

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
			// Number 37 holds the 10 straight; 13 and 16 each hold half the split; 35 holds a
			// twelfth of the column; 0 is outside every bet, so it holds 0.
			Assert.Equal(10, perNumber[37], 6);
			Assert.Equal(5, perNumber[13], 6);
			Assert.Equal(5, perNumber[16], 6);
			Assert.Equal(10.0 / 12, perNumber[35], 6);
			Assert.Equal(0, perNumber[0], 6);

			// 37 already holds 10 at a cap of 10, so this bet is refused and 9970 stays.
			p.Do("bet 1 37 10");
			Assert.Equal("Maximum Bet Amount is :10", p.Label("AlertMsg"));
			Assert.Equal("9970.00", p.Label("balanceLabel"));
			p.Seconds(2);

			p.Do("chip 3k");
			p.Do("bet 7 1");
			p.Do("bet 7 2");
			p.Do("bet 7 3");
			// 9970 - 3 × 3000 = 970, too little for a fourth 3000 chip.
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
			Assert.False(p.Shown("clearButton"));
			p.Do("bet 2 34");
			p.Do("key C");
			Assert.Equal("10000.00", p.Label("balanceLabel"));
			Assert.Equal("", p.Label("totalBetLabel"));
			Assert.Empty(Engine.Errors);
		}
	}

	// The server draws "00" (37) every time.
	class DoubleZero : System.Random
	{
		/// <summary>
		/// Only Next(int) is overridden, so only draws made through it are fixed.
		/// </summary>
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
			// 38 straights of 2 stake 76: 10000 - 76 = 9924.
			Assert.Equal("9924.00", p.Label("balanceLabel"));
			p.At(p.SendAt - 1);
			Assert.Equal(0, p.Sent("MD"));
			p.At(p.SendAt);
			Assert.Equal(1, p.Sent("MD"));
			Assert.Equal(38, p.Table.Server.LastMD(scene).GetSFSArray("MDOS").Size());
			p.Frames(2);
			Assert.True(p.Field<bool>("bIsWheelRotating"));
			Assert.Equal(p.BetEnd, p.Table.Network.timeValue);
			p.Seconds(9);
			Assert.False(p.Field<bool>("bIsWheelRotating"));
			Assert.Equal(37, p.Field<BaseRotation>("innerWheel").result);
			Assert.Equal("00", p.Label("resultLabel"));
			// Only the straight on 37 wins: 2 × 36 = 72, and 9924 + 72 = 9996.
			Assert.Equal("72", p.Label("winLabel"));
			Assert.Equal("9996.00", p.Label("balanceLabel"));
			Assert.Equal(9996, p.Table.Server.Balance("player1"));
			Assert.Equal("\n00", p.Label("m_lBallPosLabel"));
			Assert.Equal("\n76", p.Label("m_lPlayLabel"));
			Assert.Equal("\n72", p.Label("m_lWonLabel"));
			Assert.Equal("\n" + p.Label("hid"), p.Label("m_lHandIDLabel"));

			p.EndRound();
			Assert.Equal("Time Left: " + p.BetEnd, p.Label("TimerLabel"));
			Assert.False(p.Table.Network.totflag);
			p.At(p.BetEnd - 5);
			Assert.Equal(" 00", p.Label("previousResultsLabel"));
			Assert.Equal("", p.Label("resultLabel"));
			// Still one MD: the clock wrapped and has not reached the send second again.
			Assert.Equal(1, p.Sent("MD"));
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

}
