/*
 * Plays SpecialRoulette12Timer, whose pockets run 0 to 12, through Play: bets and refusals with
 * their per-number exposure, removal and clearing, a full round with a straight on every pocket,
 * and the rules window's payout labels. Unlike the other scenes, an over-cap bet here is refused
 * with an alert that asks for another chip instead of naming the cap. The full round reads its
 * round end straight from Specialroulette12value, the value Play.RoundEnd picks for a BetEnd of
 * 30.
 */
using Sfs2X.Entities.Data;
using UnityEngine;
using Xunit;

/// <summary>The 12-number scene SpecialRoulette12Timer: betting ends at 30, bets go out at 27.</summary>
public class Roulette12Tests
{
	const string S = "SpecialRoulette12Timer";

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
			// Number 7 takes 5 from each split, so 10; 10 and 8 take the other halves; 5 holds the
			// 10 straight plus a quarter of the corner, so 12.5; 3 holds 2.5 from the corner.
			Assert.Equal(10, perNumber[7], 6);
			Assert.Equal(5, perNumber[10], 6);
			Assert.Equal(5, perNumber[8], 6);
			Assert.Equal(12.5, perNumber[5], 6);
			Assert.Equal(2.5, perNumber[3], 6);

			// Split 3 already holds 10, so this bet is refused and the balance stays at 9960.
			p.Do("bet 2 3 15");
			Assert.Equal("Will Reach Max Bet Limit With This Chip, So Try With Another Chip!", p.Label("AlertMsg"));
			Assert.Equal("9960.00", p.Label("balanceLabel"));
			p.Seconds(2);

			p.Do("chip 3k");
			p.Do("bet 0 1");
			p.Do("bet 0 2");
			p.Do("bet 7 3");
			// 9960 - 3 × 3000 = 960, too little for the next 3000 chip.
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
	public void FullRound()
	{
		using (var p = new Play(S))
		{
			p.At(5);
			p.Do("chip 2");
			for (int n = 0; n <= 12; n++)
				p.Do("bet 1 " + n);
			// 13 straights of 2 stake 26: 10000 - 26 = 9974.
			Assert.Equal("9974.00", p.Label("balanceLabel"));
			p.At(p.SendAt - 1);
			Assert.Equal(0, p.Sent("MD"));
			p.At(p.SendAt);
			Assert.Equal(1, p.Sent("MD"));
			Assert.Equal(13, p.Table.Server.LastMD(S).GetSFSArray("MDOS").Size());
			p.Frames(2);
			Assert.True(p.Field<bool>("bIsWheelRotating"));
			Assert.Equal(p.BetEnd, p.Table.Network.timeValue);
			p.Seconds(9);
			Assert.False(p.Field<bool>("bIsWheelRotating"));
			string result = p.Label("resultLabel");
			Assert.Equal(int.Parse(result), p.Field<BaseRotation>("innerWheel").result);
			// One straight wins: 2 × 36 = 72, so 9974 + 72 = 10046, a net gain of 46 on 26 staked.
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
			// Past the round end the clock wraps and the timer shows the full 30 seconds again.
			Assert.Equal("Time Left: " + p.BetEnd, p.Label("TimerLabel"));
			Assert.Equal(1, p.Sent("MD"));
			p.At(p.BetEnd - 5);
			Assert.Equal(" " + result, p.Label("previousResultsLabel"));
			Assert.Equal("", p.Label("resultLabel"));
			Assert.Empty(Engine.Errors);
		}
	}

	// payoutforsix shows the type-7 bet, which this script names DOZEN: it pays as a dozen.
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
			Assert.Equal("20", p.Label("payoutforsix"));
			p.Do("hiderules");
			Assert.False(p.Shown("m_gRulesWindow"));
			Assert.Empty(Engine.Errors);
		}
	}

}
