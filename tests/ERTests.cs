/*
 * Runs each European roulette test twice, once in ERouletteTimer and once in ERouletteMiniTimer,
 * through Play, which holds the round clock where At puts it and reads labels and private fields.
 * The tests cover placing and refusing bets with the per-number exposure array, removing and
 * clearing, a full round with one straight on each of 0 to 36, and the rules window. Scene timing
 * comes from Play's clock table, so SendAt and BetEnd differ between the two scenes while the
 * amounts checked do not.
 */
using Sfs2X.Entities.Data;
using UnityEngine;
using Xunit;

/// <summary>The European roulette scenes: ERouletteTimer and its twin ERouletteMiniTimer.</summary>
public class ERTests
{
	public const string T = "ERouletteTimer", M = "ERouletteMiniTimer";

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
			// five-bet 4 covers no number the straight cap keeps
			p.Do("bet 5 4");
			Assert.Equal("9960.00", p.Label("balanceLabel"));
			Assert.Equal("40", p.Label("totalBetLabel"));
			// split 12 is 2/5, dozen 2 is 13-24: each number carries its share
			double[] perNumber = p.Field<double[]>("doublearrbets");
			// Number 5 holds the 10 straight plus half of split 12, so 15; number 2 holds the
			// split's other 5; number 13 holds a twelfth of the 10 dozen.
			Assert.Equal(15, perNumber[5], 6);
			Assert.Equal(5, perNumber[2], 6);
			Assert.Equal(10.0 / 12, perNumber[13], 6);

			// Number 5 already holds 10 at a cap of 10, so this bet is refused with the maximum
			// alert.
			p.Do("bet 1 5 10");
			Assert.Equal("Maximum Bet Amount is :10", p.Label("AlertMsg"));
			p.Seconds(3);

			p.Do("chip 3k");
			p.Do("bet 1 6");
			p.Do("bet 1 7");
			p.Do("bet 1 8");
			// 9960 - 3 × 3000 = 960, so the fourth 3000 chip cannot be covered.
			Assert.Equal("960.00", p.Label("balanceLabel"));
			p.Do("bet 1 9");
			Assert.Equal("Insufficient Balance To Place Bet", p.Label("AlertMsg"));
			Assert.Equal("960.00", p.Label("balanceLabel"));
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
	public void FullRound(string scene)
	{
		using (var p = new Play(scene))
		{
			p.At(5);
			p.Do("chip 2");
			for (int n = 0; n <= 36; n++)
				p.Do("bet 1 " + n);
			// 37 straights of 2 stake 74: 10000 - 74 = 9926.
			Assert.Equal("9926.00", p.Label("balanceLabel"));
			p.At(p.SendAt - 1);
			Assert.Equal(0, p.Sent("MD"));
			p.At(p.SendAt);
			Assert.Equal(1, p.Sent("MD"));
			Assert.Equal(37, p.Table.Server.LastMD(scene).GetSFSArray("MDOS").Size());
			p.Frames(2);
			Assert.True(p.Field<bool>("bIsWheelRotating"));
			Assert.Equal(p.BetEnd, p.Table.Network.timeValue);
			p.Seconds(9);
			Assert.False(p.Field<bool>("bIsWheelRotating"));
			string result = p.Label("resultLabel");
			Assert.Equal(int.Parse(result), p.Field<BaseRotation>("innerWheel").result);
			// Exactly one straight wins whatever the pocket: 2 × 36 = 72, and 9926 + 72 = 9998.
			Assert.Equal("72", p.Label("winLabel"));
			Assert.Equal("9998.00", p.Label("balanceLabel"));
			Assert.Equal(9998, p.Table.Server.Balance("player1"));
			Assert.Equal("\n" + result, p.Label("m_lBallPosLabel"));
			Assert.Equal("\n74", p.Label("m_lPlayLabel"));
			Assert.Equal("\n72", p.Label("m_lWonLabel"));
			Assert.Equal("\n" + p.Label("hid"), p.Label("m_lHandIDLabel"));

			int end = p.RoundEnd;
			// Crossing the round end wraps the clock, so the timer shows the full betting time
			// again and no second MD goes out.
			p.At(end - 1);
			p.At(end);
			p.At(end + 1);
			Assert.Equal("Time Left: " + p.BetEnd, p.Label("TimerLabel"));
			Assert.Equal(1, p.Sent("MD"));
			p.At(p.BetEnd - 5);
			Assert.Equal(" " + result, p.Label("previousResultsLabel"));
			Assert.Equal("", p.Label("resultLabel"));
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

}
