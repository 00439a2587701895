/*
 * Plays the DoubleChanceTimer scene through Play, which moves the round clock with At, issues
 * commands with Do and reads labels or reflected fields. The tests place and refuse bets, remove
 * and clear them, and run a full round from send second 54 through both wheels to the payout and
 * the wrap into the next round.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The DoubleChanceTimer scene, played through the host's table.</summary>
public class DoubleChanceTests
{
	private const string Scene = "DoubleChanceTimer";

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
			// Two 100 straights: 200 staked, 10000 - 200 = 9800 left.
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
			// Three 3000 chips took the balance from 9800 to 800, so this fourth 3000 bet is
			// refused.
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
	public void FullRoundSendsBetsShowsBothWheelsAndPays()
	{
		using (Play p = new Play(Scene))
		{
			p.At(5);
			p.Do("chip 10");
			p.Do("bet 1 47");
			// One second before the send second, nothing has gone out yet.
			p.At(53);
			Assert.Equal(0, p.Sent("MD"));
			p.Spin();
			Assert.Equal(1, p.Sent("MD"));
			string outer = p.Label("OuterResultLabel").Trim();
			string inner = p.Label("InnerResultLabel").Trim();
			Assert.Equal(outer + inner, p.Label("TextResult"));
			double balance = p.Table.Server.Balance("player1");
			Assert.Equal(balance.ToString("00.00"), p.Label("balanceLabel"));
			// A 10 straight on 47 pays 10 × 36 = 360 only when the two wheel labels join to 47.
			Assert.Equal(outer + inner == "47" ? "360" : "0", p.Label("winLabel"));
			Assert.Equal("\n" + outer + " , " + inner, p.Label("m_lBallPosLabel"));
			Assert.False(p.Game.BIsWheelRotating());
			p.EndRound();
			Assert.Equal(0, p.Table.Network.timeValue);
			Assert.False(p.Table.Network.totflag);
			Assert.Equal("Please click on Rebet button", p.Label("AlertMsg"));
			Assert.Empty(Engine.Errors);
		}
	}

}
