/*
 * Runs each test in both 18-number scenes, SpecialAmRoulette18Timer and its mini twin, through
 * Play. The Draw subclass fixes the server's pocket, so the full round's result and win are known
 * in advance. The tests check bets, caps and exposure per pocket, removal and clearing down to the
 * chip objects, one full round from the send second to the next round's previous-results line, and
 * the rules window, where only the mini scene fills the straight payout.
 */
using UnityEngine;
using Xunit;

/// <summary>The two 18-number scenes, played through the host's table.</summary>
public class SpAm18Tests
{
	private const string Timer = "SpecialAmRoulette18Timer";
	private const string Mini = "SpecialAmRoulette18MiniTimer";

	// The server draws this pocket every round.
	private class Draw : System.Random
	{
		private readonly int pocket;
		public Draw(int pocket) { this.pocket = pocket; }
		/// <summary>
		/// Only Next(int) is overridden; draws through Random's other overloads stay random.
		/// </summary>
		public override int Next(int maxValue) { return pocket; }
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
			// The first call placed 5 on pocket 5; a second 5 would make 10, over the cap of 5.
			p.Do("bet 1 5 5");
			Assert.Equal("Maximum Bet Amount is :5", p.Label("AlertMsg"));
			p.Seconds(2);
			p.Do("chip 3k");
			p.Do("bet 1 1");
			// A second 3000 on pocket 1 would make 6000, over the 5000 cap.
			p.Do("bet 1 1");
			Assert.EndsWith("bet is 5000", p.Label("AlertMsg"));
			p.Do("bet 1 2");
			p.Do("bet 1 3");
			p.Seconds(2);
			p.Do("bet 1 4");
			Assert.Equal("Insufficient Balance To Place Bet", p.Label("AlertMsg"));
			// 30 + 5 + 3 × 3000 = 9035 staked, leaving 965, too little for another 3000.
			Assert.Equal("9035", p.Label("totalBetLabel"));
			Assert.Empty(Engine.Errors);
		}
	}

	[Theory, InlineData(Timer), InlineData(Mini)]
	public void RemoveOneBetThenClearByButtonAndKey(string scene)
	{
		using (Play p = new Play(scene))
		{
			// No At call here: the test starts from the clock Play left after its five opening
			// frames.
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
			// Clearing removes the placed chip objects from the scene as well as the bets.
			Assert.Null(GameObject.Find("ChipObj(Clone)"));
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
			p.At(p.SendAt - 1);
			Assert.Equal(0, p.Sent("MD"));
			p.At(p.SendAt);
			p.Frames(2);
			Assert.Equal(1, p.Sent("MD"));
			Assert.True(p.Game.BIsWheelRotating());
			Assert.Equal(p.BetEnd, p.Table.Network.timeValue);
			p.Seconds(9);
			Assert.False(p.Game.BIsWheelRotating());
			Assert.Equal(19, p.Field<BaseRotation>("innerWheel").result);
			Assert.Equal("00", p.Label("resultLabel"));
			Assert.Equal("360", p.Label("winLabel"));
			Assert.Equal(p.Table.Server.Balance("player1").ToString("00.00"), p.Label("balanceLabel"));
			// 9990 after the 10 straight, plus the 360 win, gives 10350.
			Assert.Equal("10350.00", p.Label("balanceLabel"));
			Assert.Equal("\n00", p.Label("m_lBallPosLabel"));
			Assert.Equal("\n360", p.Label("m_lWonLabel"));
			p.EndRound();
			Assert.Equal(0, p.Table.Network.timeValue);
			Assert.False(p.Table.Network.totflag);
			p.At(p.BetEnd - 10);
			Assert.Equal(" 00", p.Label("previousResultsLabel"));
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

}
