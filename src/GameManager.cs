using UnityEngine;
using UnityEngine.UI;
using Sfs2X;
using Sfs2X.Core;
using Sfs2X.Entities.Data;
using System.Collections.Generic;

/// <summary>
/// What the eight game managers share: the table's bets, the chip in hand, the keys of a bet
/// entry and the entry points that a bet spot calls. Each scene's logic derives from its own
/// named manager, which derives from this.
/// </summary>
public abstract class GameManager : MonoBehaviour
{
	public Text totalBetLabel;
	public Button[] betChips;

	protected NetworkManager networkManager;
	protected SmartFox sfxServer;

	// allBets is what goes to the server as "MDOS"; allBetsInfo holds the chip of each entry, in the same order.
	protected SFSArray allBets;
	protected List<betInfo> allBetsInfo;
	protected double totalBet;
	protected double prevBetTotal;
	protected double maxTotalBetLimit;
	protected double betAmt;
	protected bool bIsWheelRotating;
	protected bool bIsTableMaxBetLimit;
	// 1-based index into betChips of the chip in hand, 0 for none.
	protected int lastBetChip;

	// Keys of one bet entry: {betType: int, betPosition: utf, betAmount: double, maxbetlimit: int}.
	protected readonly string betType = "betType";
	protected readonly string betPosition = "betPosition";
	protected readonly string betAmount = "betAmount";
	protected readonly string maxbetlimit = "maxbetlimit";

	public class betInfo
	{
		public Transform chipsPlaced;
		public Collider betCollider;
		public int maxBet;
		public string amount;
		public int type;
		public string pos;

		public betInfo(Transform chipsPlaced, Collider betCollider, int maxBet)
		{
			this.chipsPlaced = chipsPlaced;
			this.betCollider = betCollider;
			this.maxBet = maxBet;
		}

		public betInfo(Transform chipsPlaced, Collider betCollider, int maxBet, string amount, int type, string pos)
			: this(chipsPlaced, betCollider, maxBet)
		{
			this.amount = amount;
			this.type = type;
			this.pos = pos;
		}
	}

	protected abstract void Start();
	protected abstract void OnGameMoveResponse(BaseEvent evt);
	protected abstract void ClearAllBetOnTable();
	public abstract void SendBetDetails();
	public abstract void StartWheelRotation();
	public abstract void CheckIfWheelHasStop();
	public abstract void AddSFSBetObject(int _betType, string _betPos, Vector3 _betPosition, ref Collider _betCollider, int _minBet, int _maxBet);
	public abstract double BetAmt();
	public abstract bool BIsWheelRotating();
	public abstract bool BIsTableMaxBetLimit();
}
