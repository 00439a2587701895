/*
 * Runs one client seat at a timed roulette table. FixedUpdate rebuilds a round clock (tot) from
 * the network manager's stopwatch and time value, and drives everything from it. Seconds 0 to 60
 * are the betting window, shown by a coloured countdown ring. At second 54 the bets are sent as an
 * "MD" extension request. The server's "MR" response starts the spin and fixes the result, and the
 * wheel's stop callback settles balance and history. Each bet is kept at the same index in allBets
 * (sent to the server) and allBetsInfo (the chip on screen). doublearrbets tracks each number's
 * share of all bets. Pause and focus handlers send sitidle and sitactive, then rebuild the clock
 * or rejoin the room.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Sfs2X.Requests;
using Sfs2X.Entities.Data;
using Sfs2X.Core;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// Its handlers are wired to scene buttons and to SmartFox extension responses, so calls arrive
/// from Unity callbacks, UI clicks and network events on the main thread.
/// </summary>
public class SpAmGameLogicTimer : SpAmGameManagerTimer
{
	/// <summary>
	/// Bet type codes stored under betType in each bet object. getnos switches on them to expand a
	/// table position into the numbers it covers.
	/// </summary>
	private const int OTHERBETS = 0;
	private const int STRAIGHT = 1;
	private const int SPLIT = 2;
	private const int STREET = 3;
	private const int CORNER = 4;
	private const int FIVE = 5;
	private const int LINE = 6;
	private const int DOZEN = 7;
	private const int COLUMN = 8;
	public string num = "0";
	/// <summary>
	/// Full balance as a double. dBalance holds its truncated integer part and fractdBalance the
	/// remainder; chips are charged and refunded against dBalance only. For example, 123.45 splits
	/// into 123 and 0.45 and is shown as "123.45".
	/// </summary>
	private double double_dBalance;
	private double dBalance;
	private double fractdBalance;
	public SpAmBaseRotationTimer innerWheel;
	public SpAmBaseRotationTimer baseWheel;
	private SpAmShowResultsTimer results;
	public GameObject clearButton;
	public GameObject rebetButton;
	public GameObject doubleButton;
	public Text paidAmt;
	public Text winLabel;
	public Text previousResultsLabel;
	public Text balanceLabel;
	public Text playerIDLabel;
	public Text ReloginLabel;
	/// <summary>
	/// realchips from the last "MR" response; it becomes the balance when the wheel stops, unless a
	/// refresh is pending.
	/// </summary>
	private double arrivedBalance;
	/// <summary>
	/// Win amount string from "MR". CheckIfWheelHasStop rounds it to two decimals, then empties it.
	/// </summary>
	private string winAmt = "0";
	/// <summary>
	/// Second of the round at which the bets are sent. The betting window ends at sendBetsSecond + 6 =
	/// 60.
	/// </summary>
	private int sendBetsSecond = 54;
	public Transform ballPosition;
	private bool individualMaxFlag = false;
	private bool totalMaxFlag = false;
	/// <summary>
	/// True when the table may be sent as it stands at second 54. It is set again by
	/// ClearAllBetOnTable and cleared once a non-empty table has been sent. When both this and
	/// bIsRebet are false, the table is cleared and an empty bet list is sent.
	/// </summary>
	private bool bIsInitbet = true;
	/// <summary>
	/// False from spin start until the leftover chips are charged again, by Rebet, DoubleBet, a new
	/// chip or a removal. ClearAllBetOnTable refunds totalBet only while this is true, so uncharged
	/// chips are never refunded.
	/// </summary>
	private bool bIsnewBet = true;
	public AudioClip clipSound;
	public AudioClip SpinSounds;
	protected Vector3 baseBallPosition;
	private SpAmBallSpeedManagerTimer ballManager;
	protected int numWheelStopMoving;
	private int nInnerWheel;
	/// <summary>
	/// Marks the current table as confirmed for sending even though bIsInitbet is false. The
	/// FixedUpdate send step resets it.
	/// </summary>
	private bool bIsRebet;
	public bool bIsSpAmRoulette;
	private bool emptyflag = true;
	/// <summary>
	/// Countdown ring: its colour shows the betting phase and its fill shows the time left.
	/// </summary>
	private GameObject pinkCircle;
	private System.Threading.Timer t;
	/// <summary>
	/// Current second of the round cycle, rebuilt every FixedUpdate step. It holds whole numbers,
	/// which is why the == comparisons against it can match.
	/// </summary>
	private float tot;
	private bool sendSpin = false;
	/// <summary>
	/// Armed once per cycle at sendBetsSecond. It is consumed by SendBetDetails or
	/// SendEmptyBetDetails, which both clear it.
	/// </summary>
	private bool sendFlag = false;
	/// <summary>
	/// FixedUpdate runs several times within the same whole second, so this stops the send from
	/// being armed more than once per cycle. It is reset near the end of the cycle and after
	/// returning from a pause.
	/// </summary>
	private bool sentStatusFlag = false;
	public Text TimerLabel;

	private bool finalRotationFlag = false;
	private double minBetAmount = 2;
	/// <summary>
	/// Scene name checked by the response handler, so that responses arriving while another scene
	/// is loaded are ignored.
	/// </summary>
	private string loadLevelLabel = "SpecialAmRouletteTimer";

	/// <summary>
	/// Set when tot reaches Amtimervalue; it makes the next step skip the send-arming check once.
	/// </summary>
	private bool totInitFlag;

	/// <summary>
	/// True only while FixedUpdate has tot in the green or yellow part of the window. Clear, rebet
	/// and double require it.
	/// </summary>
	private bool betAcceptFlag;

	/// <summary>
	/// True while the rebet button is offered for last round's chips. While it is set, new chips
	/// are refused until Rebet is pressed.
	/// </summary>
	private bool bIsRebetNSpinOn = false;
	/// <summary>
	/// True while the history or rules panel is open. Opening one panel closes the other first.
	/// </summary>
	private bool isWindowopend;

	/// <summary>
	/// Previous results, newest first. AppendPrevResult prints only the first six.
	/// </summary>
	private LinkedList<string> pr = new LinkedList<string>();
	/// <summary>
	/// Hand IDs already received, newest first. A repeated ID from "MR" triggers the
	/// network-failure path.
	/// </summary>
	private LinkedList<string> handslist = new LinkedList<string>();

	/// <summary>
	/// realchips from a refreshChips event that arrives during the spin. It replaces arrivedBalance
	/// when the wheel stops.
	/// </summary>
	private double tempDBalance;
	/// <summary>
	/// A refresh is pending. History, rules, clear, rebet and double show "Accept Refresh Amount"
	/// instead of acting.
	/// </summary>
	public bool isRefreshChips;
	public GameObject RefreshButton;

	/// <summary>
	/// Sum of refreshAmount values received since the refresh button started blinking.
	/// stopBlinkRefresh adds it to the balance.
	/// </summary>
	private double refreshAmt;
	private bool isRefreshTaken;


	public GameObject m_gRulesWindow;
	GameObject AlertBox;
	GameObject AlertLabel;
	public Text alert;
	/// <summary>
	/// Objects tagged "Disable", whose child buttons EnableClick and DisableClick switch on and
	/// off.
	/// </summary>
	GameObject[] m_gDisableClick;
	/// <summary>
	/// Objects tagged "BetRegion", which EnableClick and DisableClick activate and deactivate.
	/// </summary>
	GameObject[] m_gBetRegion;

	GameObject m_gHistory;
	public Text m_lBallPosLabel;
	public Text m_lPlayLabel;
	public Text m_lWonLabel;
	public Text m_lNoLabel;
	public Text m_lHandIDLabel;

	/// <summary>
	/// Result, win and hand ID for the history row. They are filled during the spin and emptied by
	/// HistoryContent.
	/// </summary>
	public string m_sBallPos;
	public string m_sWon;
	public string m_sHandID;

	/// <summary>
	/// Becomes 1 after the first history row, so later rows get an extra blank line before them.
	/// </summary>
	private int flag = 0;
	private int count = 0;

	/// <summary>
	/// Per-number exposure with 38 slots, index 37 being the number shown as "00". Each chip's
	/// amount is split evenly over the numbers it covers. For example, 10 on a two-number split
	/// adds 5 to each slot. The totals are checked against STRAIGHTMAX.
	/// </summary>
	private double[] doublearrbets = new double[38];
	double STRAIGHTMAX = 5000;
	double OUTSTRAIGHTMAX = 50000;

	/// <summary>
	/// Makes AppendPrevResult run once per round. Every "MR" response resets it.
	/// </summary>
	bool clr = false;

	public GameObject m_gBalanceBet;
	public Transform ChipbetPos;

	/// <summary>
	/// Remembers that opening a panel hid clear and double, so closing the panel shows them again.
	/// </summary>
	bool isclearenable;

	/// <summary>
	/// Set by "MR" and cleared when the wheel stops. During that span refreshChips stores realchips
	/// instead of a refresh amount.
	/// </summary>
	bool mrflag = false;

	public Button ButtonHistory;
	public Button ButtonRules;
	public bool isWheelRotating;
	public GameObject m_CUICamera;
	public Text hid;
	public Transform ChipObj;
	public GameObject otherScript;
	private BingoAtlas bingoAtlas;

	/// <summary>
	/// Appends one row to the five history columns. m_sBallPos must hold a number set by
	/// DestFinalWheelPosition. The play column shows totalBet as it stands at wheel stop, while the
	/// round's chips are still counted.
	/// </summary>
	public void HistoryContent()
	{
		count++;
		if (flag != 0)
		{
			m_lBallPosLabel.text += "\n";
			m_lPlayLabel.text += "\n";
			m_lWonLabel.text += "\n";
			m_lNoLabel.text += "\n";
			m_lHandIDLabel.text += "\n";
		}

		// Result 37 is shown as "00"; every other value is printed as received.
		if (double.Parse(m_sBallPos) == 37)
		{
			m_lBallPosLabel.text += "\n00";
		}
		else
		{
			m_lBallPosLabel.text += "\n" + m_sBallPos;
		}
		m_lPlayLabel.text += "\n" + totalBet.ToString();

		m_lWonLabel.text += "\n" + m_sWon;
		m_lNoLabel.text += "\n" + count.ToString();
		m_lHandIDLabel.text += "\n" + m_sHandID;
		flag = 1;
		// The inputs are emptied so that the next result starts fresh.
		m_sBallPos = string.Empty;
		m_sWon = string.Empty;
		m_sHandID = string.Empty;

	}

	/// <summary>
	/// Static, so it survives a reload of the scene. Start stores the current instance's hash code
	/// in it, and "MR" is handled only by the instance whose hash matches, which is the most
	/// recently started one.
	/// </summary>
	static int HashId = -1;

	/// <summary>
	/// Blocked while a refresh is pending. Raising the UI camera depth to 2 draws the panel above
	/// the table. The buttons that are hidden here are restored by HideHistory or HideRules.
	/// </summary>
	public void ShowHistory()
	{
		if (isRefreshChips == true)
		{
			ShowTweenLabel("Accept Refresh Amount");
			return;
		}

		if (isWindowopend == true)
		{
			HideRules();
		}
		isWindowopend = true;
		m_gHistory.SetActive(true);
		m_CUICamera.GetComponent<Camera>().depth = 2;
		if (bIsRebetNSpinOn == true)
		{
			rebetButton.SetActive(false);
		}
		else
		{
			// Clear and double are hidden only when they are currently showing; isclearenable
			// records this so that closing the panel restores them.
			if (clearButton.active == true)
			{
				clearButton.SetActive(false);
				doubleButton.SetActive(false);
				isclearenable = true;
			}
		}

	}

	public void HideHistory()
	{
		m_gHistory.SetActive(false);
		if (bIsRebetNSpinOn == true)
		{
			rebetButton.SetActive(true);
		}
		else
		{
			if (isclearenable == true)
			{
				clearButton.SetActive(true);
				doubleButton.SetActive(true);
				isclearenable = false;
			}
		}
		isWindowopend = false;
		m_CUICamera.GetComponent<Camera>().depth = 1;
	}

	/// <summary>
	/// Same flow as ShowHistory, except the payout texts are refreshed on each opening.
	/// </summary>
	public void ShowRules()
	{
		if (isRefreshChips == true)
		{
			ShowTweenLabel("Accept Refresh Amount");
			return;
		}

		if (isWindowopend == true)
		{
			HideHistory();
		}
		isWindowopend = true;
		updatePayoutsDetails();
		m_gRulesWindow.SetActive(true);
		m_CUICamera.GetComponent<Camera>().depth = 2;
		if (bIsRebetNSpinOn == true)
		{
			rebetButton.SetActive(false);
		}
		else
		{
			if (clearButton.active == true)
			{
				clearButton.SetActive(false);
				doubleButton.SetActive(false);
				isclearenable = true;
			}
		}

	}

	public void HideRules()
	{
		m_gRulesWindow.SetActive(false);
		m_CUICamera.GetComponent<Camera>().depth = 1;
		if (bIsRebetNSpinOn == true)
		{
			rebetButton.SetActive(true);
		}
		else
		{
			if (isclearenable == true)
			{
				clearButton.SetActive(true);
				doubleButton.SetActive(true);
				isclearenable = false;
			}
		}
		isWindowopend = false;
	}

	public double getDBalance()
	{
		return dBalance;
	}


	/// <summary>
	/// Order matters. The network manager and the response listener must be set before any "MR"
	/// arrives. allBets and allBetsInfo are created empty. The ball's starting position is saved so
	/// that every spin can reset to it.
	/// </summary>
	protected override void Start ()
	{
		try
		{
			Screen.SetResolution(Screen.currentResolution.width, Screen.currentResolution.height, true);
		}
		catch (Exception e)
		{
		}
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		results = (SpAmShowResultsTimer)FindObjectOfType (typeof(SpAmShowResultsTimer));

		bingoAtlas = otherScript.GetComponent<BingoAtlas> ();

		pinkCircle = GameObject.Find ("pink_circle");
		networkManager = GameObject.FindGameObjectWithTag ("NetworkManager").GetComponent<NetworkManager> ();
		sfxServer = networkManager.SfxServer;
		sfxServer.AddEventListener (SFSEvent.EXTENSION_RESPONSE, OnGameMoveResponse);
		m_gDisableClick = GameObject.FindGameObjectsWithTag ("Disable");
		m_gBetRegion = GameObject.FindGameObjectsWithTag ("BetRegion");
		m_gHistory = GameObject.Find ("HistoryWindow");
		m_gHistory.SetActive (false);
		allBets = new SFSArray ();
		allBetsInfo = new List<betInfo> ();
		// StartWheelRotation returns the ball to this position and to an identity rotation at each
		// spin.
		baseBallPosition = ballPosition.position;
		ballManager = ballPosition.parent.GetComponent<SpAmBallSpeedManagerTimer> ();
		// Table-wide cap on totalBet, checked by every path that adds chips.
		maxTotalBetLimit = 1000000;
		bIsSpAmRoulette = true;
		clearButton.SetActive (false);
		doubleButton.SetActive (false);
		GetComponent<AudioSource> ().clip = clipSound;

		playerIDLabel.text = networkManager.userID;
		// Marks this instance as the one that handles "MR".
		HashId = GetHashCode ();
		StartCoroutine (GetBalance ());

		m_gRulesWindow.SetActive (false);
		RefreshButton.SetActive (false);
		rebetButton.SetActive (false);
		try
		{
			AlertBox = GameObject.Find ("AlertBox");
			AlertLabel = GameObject.Find ("AlertMsg");
		}
		catch (Exception ex)
		{
		}

		hideAlertBox ();
		initmaxbets ();
		ButtonHistory.interactable = true;
		ButtonRules.interactable = true;
		m_oZoom = Camera.main.GetComponent<ZoomLatest> ();

		// Removes every ButtonScript and every EventTrigger on a UI Button found active in the
		// scene. This leaves only the Button click events.
		ButtonScript[] allBtntscriptRef = FindObjectsOfType<ButtonScript> ();
		Debug.Log ("Total button Script:" + allBtntscriptRef.Length);
		foreach (ButtonScript sci in allBtntscriptRef)
		{
			Destroy (sci.GetComponent<ButtonScript> ());
		}

		UnityEngine.UI.Button[] allEbtntsciptRef = FindObjectsOfType<UnityEngine.UI.Button> ();
		Debug.Log ("Total button:" + allEbtntsciptRef.Length);
		foreach (UnityEngine.UI.Button sciEbtnt in allEbtntsciptRef)
		{
			if (sciEbtnt.gameObject.GetComponent<EventTrigger> ())
			{
				Destroy (sciEbtnt.gameObject.GetComponent<EventTrigger> ());
			}
		}

	}

	/// <summary>
	/// State that the pause and focus handlers share to rebuild the clock after the app returns.
	/// </summary>
	bool paused, ispaused,isfocused,iswheeltime;
	DateTime sdt, edt;
	bool sitIdleSent = false;
	int pauseElaps, idleTime, correction;
	bool clockRunning = true;

	/// <summary>
	/// Operator precedence makes the first test (rotating and paused) or (tot &gt;= 60 and paused).
	/// In those cases the client also leaves the room and rejoins on refocus. Otherwise it records
	/// the stopwatch seconds and the wall time so that OnApplicationFocus can add the time spent
	/// away.
	/// </summary>
	void OnApplicationPause (bool pauseStatus)
	{
		paused = pauseStatus;
		SFSObject param = new SFSObject ();
		if (bIsWheelRotating == true && paused == true || tot >= 60 && paused == true)
		{
			param.PutInt ("clockvalue", (int)tot);
			sfxServer.Send (new ExtensionRequest ("sitidle", param));
			sfxServer.Send (new LeaveRoomRequest ());
			iswheeltime = true;
			sitIdleSent = true;
		}
		else if (paused == true)
		{
			pauseElaps = (int)(NetworkManager.st.ElapsedMilliseconds / 1000);
			sdt = DateTime.Now;
			// Before second 50 the clear and double buttons are hidden; OnApplicationFocus shows
			// them again if bets remain.
			if (tot < 50)
			{
				clearButton.SetActive (false);
				doubleButton.SetActive (false);
			}
			ButtonHistory.interactable = false;
			ButtonRules.interactable = false;
			param.PutInt ("clockvalue", (int)tot);
			sfxServer.Send (new ExtensionRequest ("sitidle", param));
			sitIdleSent = true;
		}
	}


	/// <summary>
	/// Runs on both gain and loss of focus, so the wait message appears either way. Only a refocus
	/// after a sitidle acts.
	/// </summary>
	void OnApplicationFocus (bool focusStatus)
	{
		isfocused = focusStatus;
		ShowTweenLabel1 ("	Please wait\n ");
		if (bIsWheelRotating == true && isfocused == true && sitIdleSent == true || iswheeltime == true && isfocused == true && sitIdleSent == true)
		{
			bIsWheelRotating = false;
			sfxServer.Send (new ExtensionRequest ("sitactive", new SFSObject ()));
			networkManager.LastJoinRoom ();
			ShowTweenLabel ("	Please wait\n refreshing the screen");
			iswheeltime = false;
			sitIdleSent = false;
		}
		else if (isfocused == true && sitIdleSent == true)
		{
			// clockRunning stops FixedUpdate from driving the clock while it is being rebuilt.
			clockRunning = false;
			edt = DateTime.Now;
			idleTime = (int)(edt - sdt).TotalSeconds;
			// Rebuilds the clock from the pause point plus the wall time away. For example, paused
			// at stopwatch second 100, away 20 seconds, correction 0: setTimeValue gets 119.
			networkManager.setTimeValue (correction + pauseElaps + idleTime - 1);
			tot = (int)(NetworkManager.st.ElapsedMilliseconds / 1000) + networkManager.getTimeValue;
			clockRunning = true;
			sentStatusFlag = false;
			sfxServer.Send (new ExtensionRequest ("sitactive", new SFSObject ()));
			ShowTweenLabel1 ("	Please wait\n ");
			ispaused = true;
			//If bIsRebet is false and bets are present then enable clear button
			if (tot > 0 && tot < 50)
			{
				if (totalBet > 0 && rebetButton.active != true)
				{
					clearButton.SetActive (true);
					doubleButton.SetActive (true);
					ButtonHistory.interactable = true;
					ButtonRules.interactable = true;
					ispaused = false;
					bIsRebet = true;
				}
				else
				{
					ButtonHistory.interactable = true;
					ButtonRules.interactable = true;
					ispaused = false;
					bIsRebet = false;
					bIsInitbet = totalBet == 0;

					if (isRefreshChips)
					{
						stopBlinkRefresh ();
					}
				}
			}
			// Back during the spin: stop accepting bets and credit any pending refresh.
			if (tot > 60 && tot < networkManager.Amtimervalue)
			{
				betAcceptFlag = false;
				ispaused = true;
				if (isRefreshChips)
				{
					stopBlinkRefresh ();
				}
			}

			clockRunning = true;
			sitIdleSent = false;
		}
	}

	private void initmaxbets()
	{
		for (int i = 0; i < doublearrbets.Length; i++)
			doublearrbets [i] = 0;
	}

	private void hideAlertBox()
	{
		alert.text = string.Empty;
		AlertBox.SetActive (false);
		AlertLabel.GetComponent<Text> ().text = "";
	}

	/// <summary>
	/// Type 1 hides the box after two seconds; any other type leaves it showing until hideAlertBox
	/// runs.
	/// </summary>
	private void showAlertBox(string msg , int type)
	{
		alert.text = "Alert !";
		AlertBox.SetActive (true);
		AlertLabel.GetComponent<Text> ().text = msg;
		if (type == 1)
		{
			StartCoroutine (HideAlert ());
		}
	}
	IEnumerator HideAlert()
	{
		yield return new WaitForSeconds (2);
		hideAlertBox ();
	}

	public void EnableClick()
	{
		foreach (GameObject m_gTemp in m_gDisableClick)
		{
			Button[] affectedButtons; // this will be all `Button` components found in m_gTemp and children
			affectedButtons = m_gTemp.GetComponentsInChildren<Button>();
			foreach (Button theButton in affectedButtons)
			{
				theButton.enabled = true;
			}
		}
		foreach (GameObject m_gTemp in m_gBetRegion)
		{
			m_gTemp.SetActive (true);
		}
	}

	public void DisableClick()
	{
		foreach (GameObject m_gTemp in m_gDisableClick)
		{
			Button[] affectedButtons; // this will be all `Button` components found in m_gTemp and children
			affectedButtons = m_gTemp.GetComponentsInChildren<Button>();
			foreach (Button theButton in affectedButtons)
			{
				theButton.enabled = false;
			}
		}
		foreach (GameObject m_gTemp in m_gBetRegion)
		{
			m_gTemp.SetActive (false);
		}
	}

	/// <summary>
	/// Waits 0.01 seconds, then splits DRealChips into its integer and fractional parts. The
	/// "00.00" format pads to two integer digits, so 5.5 shows as "05.50".
	/// </summary>
	IEnumerator GetBalance()
	{
		yield return new WaitForSeconds (0.01f); 
		double_dBalance = networkManager.DRealChips;
		dBalance = (int)double_dBalance;
		fractdBalance = double_dBalance - dBalance;
		balanceLabel.text = "" + string.Format ("{0:00.00}", (dBalance + fractdBalance));
	}

	public bool BetAcceptFlag
	{
		get
		{
			return betAcceptFlag;
		}
	}

	void Update ()
	{
		// Keyboard shortcuts: D doubles and C clears, only while the matching button is visible.
		if (Input.GetKeyDown (KeyCode.D) && doubleButton.active)
		{
			DoubleBet ();
		}
		if (Input.GetKeyDown (KeyCode.C) && clearButton.active)
		{
			ClearAllBet ();
		}
	}

	/// <summary>
	/// Snaps the clock so that it reads v. The gap between v and the current reading (stopwatch
	/// seconds plus getTimeValue) is added to networkManager.timeValue. Example: the clock reads 58
	/// when v is 60, so timeValue rises by 2. correction is then zeroed so it is not applied twice.
	/// </summary>
	private void setCorrection (int v)
	{

		correction = v - ((int)(NetworkManager.st.ElapsedMilliseconds / 1000) + networkManager.getTimeValue);
		networkManager.timeValue = networkManager.timeValue + correction;
		correction = 0;
	}

	/// <summary>
	/// The round state machine. It is skipped while clockRunning is false, which the focus handler
	/// uses while rebuilding the clock, or while the network manager's waitFlag is false.
	/// </summary>
	void FixedUpdate ()
	{
		if (clockRunning == true && networkManager.waitFlag == true)
		{
			// tot is the stopwatch seconds plus correction, added to the network manager's time
			// value after setTimeValue has been given the same sum.
			int value = correction + (int)(NetworkManager.st.ElapsedMilliseconds / 1000);
			networkManager.setTimeValue (value);
			value = correction + (int)(NetworkManager.st.ElapsedMilliseconds / 1000);
			tot = value + networkManager.getTimeValue;
			checkNetWork ();
			if (baseWheel.getFinalRotationFlag ())
			{
				baseWheel.setFinalRotationFlag (false);
			}

			// After the cycle end has been reached, the next step skips the send-arming check
			// once.
			if (totInitFlag == true)
			{
				totInitFlag = false;
			}
			else
			{
				// At second 54 the send is armed once; it is dispatched at the end of this same
				// step.
				if (tot == sendBetsSecond && !sentStatusFlag)
				{
					sendFlag = true;
					sentStatusFlag = true;
					bIsWheelRotating = false;

				}
				if(tot == networkManager.Amtimervalue)
				{
					try
					{
						totInitFlag = true;
					}
					catch (Exception e)
					{
					}
				}
			}
			// Start of a new round: prompt for a bet or for a rebet. After a pause, restore clear
			// and double if chips are on the table.
			if (tot == 0)
			{
				if (totalBet > 0 && rebetButton.active == true)
				{
					ShowTweenLabel ("Please click on Rebet button");
				}
				else
				{
					ShowTweenLabel ("Please Place The Bet");
				}
				if (ispaused == true)
				{
					if (totalBet > 0 && rebetButton.active != true)
					{
						clearButton.SetActive (true);
						doubleButton.SetActive (true);
					}
				}
			}
			// networkManager.totflag is false during the betting window and set at second 60. The
			// remaining time is 60 - tot: green when more than 25 seconds are left, yellow from 25
			// to 11, red at 10 or less. Example: tot 40 leaves 20, so yellow.
			if (networkManager.totflag == false)
			{
				if (tot >= 0 && tot <= sendBetsSecond + 6)
				{
					if (sendBetsSecond + 6 - tot <= 25 && sendBetsSecond + 6 - tot > 10)
					{
						if (!ButtonHistory.interactable)
						{
							ButtonHistory.interactable = true;
							ButtonRules.interactable = true;
						}
						betAcceptFlag = true;
						pinkCircle.GetComponent<Image> ().color = Color.yellow;
					}
					else if (sendBetsSecond + 6 - tot <= 10)
					{
						// Only the first red step with betAcceptFlag still true moves the last
						// result into the previous-results strip and clears the result display.
						if (betAcceptFlag == true)
						{
							AppendPrevResult ();
							results.ClearBet ();
						}
						betAcceptFlag = false;
						pinkCircle.GetComponent<Image> ().color = Color.red;
						ButtonHistory.interactable = false;
						ButtonRules.interactable = false;
						if (isWindowopend == true)
						{
							HideHistory ();
							HideRules ();
						}
					}
					else
					{
						if (!ButtonHistory.interactable)
						{
							ButtonHistory.interactable = true;
							ButtonRules.interactable = true;
						}
						betAcceptFlag = true;
						pinkCircle.GetComponent<Image> ().color = Color.green;
					}

					// The ring empties linearly; at tot 30 the fill is 1 - 30/60 = 0.5.
					pinkCircle.GetComponent<Image> ().fillAmount = 1 - (tot / (sendBetsSecond + 6));

					// At second 60 the window closes and later steps take the spin-phase branch.
					if (tot == (sendBetsSecond + 6))
					{
						networkManager.totflag = true;
						betAcceptFlag = false;
					}
					TimerLabel.text = "Time Left: " + ((sendBetsSecond + 6) - tot);
				}
			}
			else
			{
				if (tot > 60 && tot <= networkManager.Amtimervalue)
				{
					betAcceptFlag = false;
					pinkCircle.GetComponent<Image> ().color = Color.clear;
					TimerLabel.text = " ";
					pinkCircle.GetComponent<Image> ().fillAmount = 0;
				}


				// On every step from Amtimervalue - 1 on: if the balance cannot cover last round's
				// total, the table is cleared; otherwise, if chips remain, the rebet button is
				// offered.
				if (tot >= networkManager.Amtimervalue - 1)
				{
					sentStatusFlag = false;
					checkNclearReBet ();
					if (totalBet > 0)
					{
						rebetButton.SetActive (true);
						bIsRebetNSpinOn = true;
					}
					pinkCircle.GetComponent<Image> ().fillAmount = 0;
				}
			}

			if (sendSpin == true)
			{
				try
				{
					sendSpin = false;
				}
				catch (Exception e)
				{
				}		
			}

			// A table confirmed by bIsRebet, or not yet sent (bIsInitbet), is sent as is, or as an
			// empty list when totalBet is 0. Otherwise the leftover chips were never reconfirmed,
			// so they are cleared and an empty list is sent.
			if (sendFlag == true)
			{
				try
				{
					if (bIsRebet || bIsInitbet == true)
					{
						if (bIsRebet)
						{
							bIsRebet = false;
						}
						if (totalBet > 0)
						{
							bIsInitbet = false;
						}
						if (totalBet > 0)
						{
							SendBetDetails ();
						}
						else
						{
							SendEmptyBetDetails ();
						}
					}
					else
					{
						ClearAllBetOnTable ();
						SendEmptyBetDetails ();
					}
				}
				catch (Exception e)
				{
				}
			}
		}
	}

	/// <summary>
	/// On a lost connection, the alert stays up and the network manager returns to its login
	/// screen.
	/// </summary>
	void checkNetWork()
	{
		if (!sfxServer.IsConnected)
		{
			showAlertBox ("Please Wait Network is not Responding", 2);
			networkManager.reLoadLoginScreen ();
		}
	}

	void checkNetWork1()
	{
		showAlertBox ("Please Wait Network is not Responding", 2);
		networkManager.reLoadLoginScreen ();
	}

	/// <summary>
	/// Alerts, then loads scene index 0.
	/// </summary>
	private void reLoadLoginScreen()
	{
		showAlertBox ("ReLogin Again", 1);
		Application.LoadLevel (0);
	}


	/// <summary>
	/// Every check runs even after one fails. Each failure writes over the alert text, so the last
	/// failing check's message is the one shown. Example: minBet 5, nothing on the position, a 2
	/// chip and a balance of at least 5: 0 + 2 &lt; 5 gives "Minimum Bet Amount is :5". A position
	/// already at or above maxBet is also refused.
	/// </summary>
	private bool checkValidness(int bettype, string betpos, int minBet, int maxBet, double betAmt)
	{
		bool flag = true;
		if (!(totalBet < maxTotalBetLimit))
		{
			ShowTweenLabel ("Max Bet Limit Reached!");
			flag = false;
		}
		if (!(dBalance > 0 && betAmt <= dBalance))
		{
			ShowTweenLabel ("Insufficient Balance To Place Bet");
			flag = false;
		}
		if ((getBetAmtOnPos (bettype, betpos) + betAmt < minBet))
		{
			if (dBalance < minBet)
			{
				ShowTweenLabel ("Insufficient Balance To Place Bet");
			}
			else
			{
				ShowTweenLabel ("Minimum Bet Amount is :" + minBet);
			}
			flag = false;
		}
		if ((getBetAmtOnPos (bettype, betpos) >= maxBet))
		{
			ShowTweenLabel ("Maximum Bet Amount is :" + maxBet);
			flag = false;
		}
		return flag;
	}


	/// <summary>
	/// Sums the amounts of all bets matching both type and position. CheckForOverrideBet merges
	/// repeats, so normally there is only one match.
	/// </summary>
	private double getBetAmtOnPos(int bettype, string betPos)
	{
		double betAmountOnPos = 0;
		SFSObject temp = new SFSObject ();
		for (int k = 0; k < allBets.Size (); k++)
		{
			temp = (SFSObject)allBets.GetSFSObject (k);
			if ((betPos == temp.GetUtfString (betPosition)) && (bettype == temp.GetInt (betType)))
			{
				betAmountOnPos += temp.GetDouble (betAmount);
			}
		}
		return betAmountOnPos;
	}

	/// <summary>
	/// If the balance cannot cover last round's total, the table is cleared and the result strip
	/// updated, and false is returned. Returns true when the rebet is affordable.
	/// </summary>
	private bool checkNclearReBet()
	{
		bool flag = false;
		if (dBalance < prevBetTotal)
		{
			ClearAllBetOnTable ();
			AppendPrevResult ();
		} else
		{
			flag = true;
		}
		return flag;
	}

	/// <summary>
	/// Places or adds to one bet. The steps are the straight cap, the validity checks, charging of
	/// leftover rebet chips, capping the chip at maxBet and at the balance, merging into an
	/// existing bet, and otherwise creating a new chip. _betPos must parse as an int because getnos
	/// and the exposure array are indexed by it.
	/// </summary>
	public override void AddSFSBetObject(int _betType, string _betPos, Vector3 _betPosition, ref Collider _betCollider, int _minBet, int _maxBet)
	{
		if (bIsRebetNSpinOn == true)
		{
			ShowTweenLabel ("Please Click on Rebet button");
			return;
		}

		// The chip's amount is spread over the numbers it covers. The bet is refused if any number
		// would pass STRAIGHTMAX.
		if (checkMaxBetForStraightBets (getnos (_betType, int.Parse (_betPos)), betAmt) == true)
		{
			ShowTweenLabel ("Max straight bet is " + STRAIGHTMAX);

		}
		else
		{
			if (results.isAnim)
			{
				results.ClearBet ();
				AppendPrevResult ();
			}

			winLabel.text = string.Empty;
			if (checkValidness (_betType, _betPos, _minBet, _maxBet, betAmt))
			{
				// The chips still on the table are last round's and have not been charged. Placing
				// a new chip accepts them as a rebet: their total is charged and the table is
				// marked for sending. If they cannot be afforded, checkNclearReBet has already
				// cleared them.
				if (!bIsnewBet)
				{
					if (checkNclearReBet ())
					{
						totalBet = prevBetTotal;
						prevBetTotal = 0;
						dBalance = dBalance - totalBet;

						bIsnewBet = true;
						bIsRebetNSpinOn = false;
						bIsRebet = true;
					}
					else
					{
						prevBetTotal = 0;
						bIsnewBet = true;
						bIsRebetNSpinOn = false;
					}

				}
				double _betAmount = betAmt;
				if (_betAmount > _maxBet)
				{
					_betAmount = _maxBet;
					ShowTweenLabel ("Max Bet Limit Reached!");
				}
				// A chip bigger than the balance is cut down to the balance, if the position would
				// then pass minBet. Example: chip 100, balance 30, minBet 5, nothing on the
				// position: 30 > 5, so 30 is bet.
				if (_betAmount > dBalance)
				{
					if (getBetAmtOnPos (_betType, _betPos) + dBalance > _minBet)
					{
						_betAmount = dBalance;
					} else
					{
						ShowTweenLabel ("Insufficient balance to play");
						return;
					}
				}
				// CheckForOverrideBet returns true whenever this position already holds a bet,
				// whether it merged the chip or refused it. Only on false is a new entry added.
				if (!CheckForOverrideBet (_betPos, _betType, _betAmount, _maxBet))
				{
					if (totalBet + _betAmount > maxTotalBetLimit)
					{
						ShowTweenLabel ("Will Reach Max Total Bet Limit With This Chip, So Please Choose Another Chip");
						return;
					}
					totalBet += _betAmount;
					if (totalBet > maxTotalBetLimit)
					{
						_betAmount = maxTotalBetLimit - (totalBet - _betAmount);
						totalBet = maxTotalBetLimit;
						bIsTableMaxBetLimit = true;
						ShowTweenLabel ("Max Bet Limit Reached!");
					}
					GetComponent<AudioSource> ().clip = clipSound;
					GetComponent<AudioSource> ().Play ();
					totalBetLabel.text = "" + totalBet;

					dBalance -= _betAmount;
	
					int[] nos;
					nos = getnos (_betType, int.Parse (_betPos));

					updateBetamounts (nos, _betAmount);

					balanceLabel.text = "" + string.Format ("{0:00.00}", (dBalance + fractdBalance));

					// The new chip is created under the "BetRegion" object at the centre of the
					// clicked collider. Its allBetsInfo entry is added at the same index as the
					// allBets entry below.
					Transform theBetValueObject = Instantiate (ChipObj);
					theBetValueObject.parent = GameObject.Find ("BetRegion").transform;

					theBetValueObject.localScale = new Vector3 (1.5f, 1.5f, 1.5f);
					theBetValueObject.position = _betCollider.bounds.center;
					theBetValueObject.localEulerAngles = new Vector3 (0, 0, 0); 
					Text theGUI = theBetValueObject.GetComponentInChildren<Text> ();
					theGUI.text = _betAmount.ToString ();

					allBetsInfo.Add (new betInfo (theBetValueObject, _betCollider, _maxBet));


					// The bet object the server receives: type, position, amount and the
					// per-position maximum.
					SFSObject temp = new SFSObject ();
					temp.PutInt (betType, _betType);
					temp.PutUtfString (betPosition, _betPos);
					temp.PutDouble (betAmount, _betAmount);
					temp.PutInt (maxbetlimit, _maxBet);
					allBets.AddSFSObject (temp);

					if (clearButton.active != true)
					{
						clearButton.SetActive (true);
						doubleButton.SetActive (true);
					}

				}
			}
		}
	}

	/// <summary>
	/// Returns true when any covered number's share would pass STRAIGHTMAX. Both values go through
	/// Utils.getCustomRoundedNumber with 2 first. Example: 1000 on a dozen adds 83.33 per number,
	/// and a number already holding 4950 reaches 5033.33 &gt; 5000, so the bet is refused.
	/// </summary>
	private bool checkMaxBetForStraightBets(int[] betson, double _betamt)
	{
		bool flag = false;
		double len = betson.Length;
		double collectamt = _betamt / len;

		for (int i = 0; i < betson.Length && !flag; i++)
		{
			double temp = Utils.getCustomRoundedNumber (doublearrbets [betson [i]], 2) + Utils.getCustomRoundedNumber (collectamt, 2) - STRAIGHTMAX;
			if (temp > 0)
				flag = true;

		}
		return flag;

	}




	/// <summary>
	/// Adds an equal share of amt to each covered number; a street bet of 30 adds 10 to each of its
	/// three numbers.
	/// </summary>
	private void updateBetamounts(int[] betson, double amt)
	{
		double c = amt / betson.Length;
		for (int i = 0; i < betson.Length; i++)
		{
			doublearrbets [betson [i]] = doublearrbets [betson [i]] + c;
		}
	}

	/// <summary>
	/// Looks for an existing bet with the same position and type. It refuses the chip if that bet
	/// is at its maxBet, if the table cap is set, or if the chip would push totalBet or the
	/// position past a limit. Otherwise it charges the chip, adds to the exposure and writes the
	/// new total to the bet object and the chip label. Example: 50 on the position, chip 100,
	/// maxBet 200: the stored total becomes 150 and 100 is charged.
	/// </summary>
	private bool CheckForOverrideBet(string _betPos, int _betType, double amt, int _maxBet)
	{
		double temp1 = 0;
		individualMaxFlag = false;
		totalMaxFlag = false;
		double tempTotalBet = totalBet;
		double holdAmount = 0;

		SFSObject temp = new SFSObject ();
		for (int i = 0; i < allBets.Size (); i++)
		{
			
			holdAmount = 0;
			temp = (SFSObject)allBets.GetSFSObject (i);
			if (_betPos == temp.GetUtfString (betPosition) && _betType == temp.GetInt (betType))
			{
				if (temp.GetDouble (betAmount) == _maxBet || bIsTableMaxBetLimit)
				{
					ShowTweenLabel ("Max Bet Limit Reached!");
					return true;
				}
				double chipAmt = amt;

				holdAmount = temp.GetDouble (betAmount);
				amt += temp.GetDouble (betAmount);

				if ((chipAmt) + tempTotalBet > maxTotalBetLimit)
				{
					ShowTweenLabel ("Will Reach Total Max Bet Limit With This Chip, So Try With Another Chip!");
					return true;
				}
				if (amt > maxTotalBetLimit)
				{
					ShowTweenLabel ("Will Reach Max Bet Limit With This Chip, So Try With Another Chip!");
					return true;
				}
				if (amt > _maxBet)
				{
					ShowTweenLabel ("Will Reach Max Bet Limit With This Chip, So Try With Another Chip!");
					return true;
				}
				tempTotalBet += chipAmt;

				if (tempTotalBet > maxTotalBetLimit)
				{
					if (!individualMaxFlag)
					{
						temp1 = _maxBet - totalBet;
						amt = temp1 + holdAmount;
					}
					ShowTweenLabel ("amt" + amt + "TempAmt" + chipAmt + "totalBet" + totalBet + "holdAmount" + holdAmount);
					totalBet = maxTotalBetLimit;
					bIsTableMaxBetLimit = true;
					totalMaxFlag = true;
				}
				else
				{
					totalBet = tempTotalBet;
				}
				if (individualMaxFlag)
				{
					dBalance -= chipAmt;
					int[] nos;
					nos = getnos (_betType, int.Parse (_betPos));
					updateBetamounts (nos, chipAmt);
				}
				else if (totalMaxFlag)
				{
					dBalance -= temp1;
					int[] nos;
					nos = getnos (_betType, int.Parse (_betPos));
					updateBetamounts (nos, temp1);
				}
				else
				{
					dBalance -= chipAmt ;
					int[] nos;
					nos = getnos (_betType, int.Parse (_betPos));
					updateBetamounts (nos, chipAmt);
				}
				balanceLabel.text = "" + string.Format ("{0:00.00}", (dBalance + fractdBalance));
				totalBetLabel.text = "" + totalBet;
				// The chip is looked up by the same index i as allBets, which relies on both lists
				// staying in step.
				Transform theBetValueObject = allBetsInfo [i].chipsPlaced;
				Text theGUI = theBetValueObject.GetComponentInChildren<Text> ();
				theGUI.text = amt.ToString ();
				temp.PutDouble (betAmount, amt);

				GetComponent<AudioSource> ().clip = clipSound;
				GetComponent<AudioSource> ().Play ();
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// "MR" carries the spin result, win amount, real chips and hand ID. "refreshChips" carries
	/// balance top-ups.
	/// </summary>
	protected override void OnGameMoveResponse (BaseEvent evt)
	{
		string cmd = (string)evt.Params ["cmd"];
		ISFSObject evtparams = (SFSObject)evt.Params ["params"];
		switch (cmd)
		{
		case "MR":
			// Acts only in this scene and only in the instance recorded in HashId.
			if (Application.loadedLevelName == loadLevelLabel && GetHashCode () == HashId)
			{
				// The spin starts before the result is read, so the wheel turns even if reading
				// the result fails.
				StartWheelRotation ();
				string lastMove = string.Empty;
				try
				{
					lastMove = evtparams.GetUtfString ("result");
				} catch (Exception e)
				{
					checkNetWork1 ();
				}

				try
				{
					DestFinalWheelPosition (lastMove);
				} catch (Exception e)
				{
					checkNetWork1 ();
				}

				lastMove = string.Empty;
				winAmt = evtparams.GetUtfString ("winamount");
				refreshatend = false;
				mrflag = true;
				arrivedBalance = double.Parse (evtparams.GetUtfString ("realchips"));

				try
				{
					string handID = evtparams.GetUtfString ("handid").Trim ();

					// Hand ID "0" means no history row is written when the wheel stops. Any other
					// ID seen before takes the network-failure path.
					if (handID != "0".Trim ())
					{
						m_sHandID = handID;
						if (handslist.Contains (m_sHandID.Trim ()))
						{
							ShowTweenLabel ("Network Disconnected");
							checkNetWork1 ();
						}
						else
						{
							handslist.AddFirst (m_sHandID.Trim ());
						}
					}
					else
					{
						m_sHandID = "0".Trim ();
					}
				}
				catch (Exception e)
				{

				}
				// Snaps the clock to second 60, the start of the spin phase, so the client's spin
				// timing follows the server's.
				setCorrection (60);
				sendSpin = true;
			}
			// This runs for every "MR", even outside the scene check, so the next AppendPrevResult
			// can record a result again.
			clr = false;

			break;
		case "refreshChips":
			if (Application.loadedLevelName == loadLevelLabel)
			{
				// At exactly second 60 during a spin, the new balance is stored for the wheel stop
				// instead of being credited now.
				if (tot == 60)
				{
					if (mrflag)
					{
						tempDBalance = evtparams.GetDouble ("realchips");
						isRefreshChips = true;
					}

				}
				else if (tot < 51 || tot > 60)
				{
					if (tot > 60)
					{
						if (refreshatend == true)
						{
							isRefreshChips = true;
							if (isRefreshTaken == false)
							{
								try
								{
									refreshAmt = evtparams.GetDouble ("refreshAmount");
									strtBlinkRefresh ();
									isRefreshTaken = true;
								}
								catch (Exception e)
								{

								}
							}
							else
							{
								// Further refreshes received while the button is already blinking
								// add to the pending amount.
								double rAmt = evtparams.GetDouble ("refreshAmount");
								refreshAmt += rAmt;
							}
						}
						else if (mrflag)
						{
							tempDBalance = evtparams.GetDouble ("realchips");
							isRefreshChips = true;
						}
					}
					else
					{
						isRefreshChips = true;
						if (isRefreshTaken == false)
						{
							try
							{
								refreshAmt = evtparams.GetDouble ("refreshAmount");
								strtBlinkRefresh ();
								isRefreshTaken = true;
							}
							catch (Exception e)
							{

							}
						}
						else
						{
							double rAmt = evtparams.GetDouble ("refreshAmount");
							refreshAmt += rAmt;
						}
					}
				}
			}
			break;
		}
	}


	/// <summary>
	/// Sends the whole allBets list under "MDOS" to the last joined room.
	/// </summary>
	public override void SendBetDetails()
	{
		sendFlag = false;
		emptyflag = false;
		SFSObject obj = new SFSObject ();
		obj.PutSFSArray ("MDOS", allBets);
		sfxServer.Send (new ExtensionRequest ("MD", obj, sfxServer.LastJoinedRoom));
	}

	/// <summary>
	/// Sends an "MD" with an empty list, so the server still gets a bet message for the round.
	/// </summary>
	public void SendEmptyBetDetails()
	{
		sendFlag = false;
		emptyflag = true;
		SFSObject obj = new SFSObject ();
		obj.PutSFSArray ("MDOS", new SFSArray ());
		sfxServer.Send (new ExtensionRequest ("MD", obj, sfxServer.LastJoinedRoom));
	}


	/// <summary>
	/// Only the first argument is used. It sets the inner wheel's result and the ball's landing
	/// position, and keeps the number for the history row.
	/// </summary>
	public void DestFinalWheelPosition(string r1Pos, string r2Pos = "", string r3Pos = "")
	{
		nInnerWheel = int.Parse(r1Pos);
		innerWheel.SetResult(int.Parse(r1Pos));
		ballManager.SetPosition(int.Parse(r1Pos));
		m_sBallPos = r1Pos;
		r1Pos = string.Empty;
	}

	/// <summary>
	/// Runs once per round, as clr allows. It prepends the last result and reprints the strip from
	/// the first six entries, so the newest result comes first.
	/// </summary>
	private void AppendPrevResult()
	{
		if (!clr)
		{
			pr.AddFirst (results.previewsResult);
			previousResultsLabel.text = "";
			int count = 0;
			foreach (string s in pr)
			{
				if (count < 6)
				{
					previousResultsLabel.text += s;
				}
				count++;
			}
			hid.text = string.Empty;
			winLabel.text = string.Empty;
			clr = true;
		}

	}

	/// <summary>
	/// Resets the ball, starts the looping spin sound and the wheel, and hides the bet buttons.
	/// prevBetTotal keeps this round's total for a later rebet. bIsnewBet becomes false, marking
	/// the chips left on the table as uncharged for the next round.
	/// </summary>
	public override void StartWheelRotation()
	{
		sendSpin = false;

		GetComponent<SpAmCloseCamTimer> ().m_bGetBallPos = false;
		SpAmBaseRotationTimer.m_bkeepRotating = false;
		ZoomPositions ();
		GetComponent<AudioSource> ().clip = SpinSounds;
		GetComponent<AudioSource> ().Play ();
		GetComponent<AudioSource> ().loop = true;
		ballPosition.position = baseBallPosition;
		ballPosition.rotation = Quaternion.identity;
		bIsWheelRotating = true;
		isWheelRotating = true;
		ballManager.OnBallAddVelocity ();
		baseWheel.StartRotating ();
		prevBetTotal = totalBet;
		clearButton.SetActive (false);
		doubleButton.SetActive (false);
		rebetButton.SetActive (false);
		bIsnewBet = false;
	}




	#region Chips


	/// <summary>
	/// Selects chip slot 1 (index 0 in betChips) with value 2. The previously selected chip is
	/// restored to normal size and made clickable again. The chosen one is enlarged and made
	/// non-interactable so it cannot be selected twice. lastBetChip 0 means no chip has been
	/// selected yet.
	/// </summary>
	public void AddChip2()
	{
		betAmt = 2;
		if (lastBetChip != 0)
		{
			betChips [lastBetChip - 1].interactable = true;
			GameObject temp = GameObject.Find (betChips [lastBetChip - 1].name);
			temp.transform.localScale = new Vector3 (1f, 1f, 1f);
			lastBetChip = 1;
			GameObject g1 = GameObject.Find (betChips [lastBetChip - 1].name);
			g1.transform.localScale = new Vector3 (1.3f, 1.3f, 1.3f);
			betChips [lastBetChip - 1].interactable = false;
		}
		else
		{
			lastBetChip = 1;
			GameObject g2 = GameObject.Find (betChips [lastBetChip - 1].name);
			g2.transform.localScale = new Vector3 (1.3f, 1.3f, 1.3f);
			betChips [lastBetChip - 1].interactable = false;
		}
	}

	/// <summary>
	/// Same selection steps, with value 5 at slot 2.
	/// </summary>
	public void AddChip5()
	{
		betAmt = 5;	
		if (lastBetChip != 0)
		{
			betChips [lastBetChip - 1].interactable = true;
			GameObject temp = GameObject.Find (betChips [lastBetChip - 1].name);
			temp.transform.localScale = new Vector3 (1f, 1f, 1f);
			lastBetChip = 2;
			GameObject g1 = GameObject.Find (betChips [lastBetChip - 1].name);
			g1.transform.localScale = new Vector3 (1.3f, 1.3f, 1.3f);
			betChips [lastBetChip - 1].interactable = false;
		}
		else
		{
			lastBetChip = 2;
			GameObject g2 = GameObject.Find (betChips [lastBetChip - 1].name);
			g2.transform.localScale = new Vector3 (1.3f, 1.3f, 1.3f);
			betChips [lastBetChip - 1].interactable = false;
		}
	}

	/// <summary>
	/// Same selection steps, with value 10 at slot 3.
	/// </summary>
	public void AddChip10()
	{
		betAmt = 10;
		if (lastBetChip != 0)
		{
			betChips [lastBetChip - 1].interactable = true;
			GameObject temp = GameObject.Find (betChips [lastBetChip - 1].name);
			temp.transform.localScale = new Vector3 (1f, 1f, 1f);
			lastBetChip = 3;
			GameObject g1 = GameObject.Find (betChips [lastBetChip - 1].name);
			g1.transform.localScale = new Vector3 (1.3f, 1.3f, 1.3f);
			betChips [lastBetChip - 1].interactable = false;
		}
		else
		{
			lastBetChip = 3;
			GameObject g2 = GameObject.Find (betChips [lastBetChip - 1].name);
			g2.transform.localScale = new Vector3 (1.3f, 1.3f, 1.3f);
			betChips [lastBetChip - 1].interactable = false;
		}
	}

	/// <summary>
	/// Same selection steps, with value 50 at slot 4.
	/// </summary>
	public void AddChip50()
	{
		betAmt = 50;
		if (lastBetChip != 0)
		{
			betChips [lastBetChip - 1].interactable = true;
			GameObject temp = GameObject.Find (betChips [lastBetChip - 1].name);
			temp.transform.localScale = new Vector3 (1f, 1f, 1f);
			lastBetChip = 4;
			GameObject g1 = GameObject.Find (betChips [lastBetChip - 1].name);
			g1.transform.localScale = new Vector3 (1.3f, 1.3f, 1.3f);
			betChips [lastBetChip - 1].interactable = false;
		}
		else
		{
			lastBetChip = 4;
			GameObject g2 = GameObject.Find (betChips [lastBetChip - 1].name);
			g2.transform.localScale = new Vector3 (1.3f, 1.3f, 1.3f);
			betChips [lastBetChip - 1].interactable = false;
		}
	}

	/// <summary>
	/// Same selection steps, with value 100 at slot 5.
	/// </summary>
	public void AddChip100()
	{
		betAmt = 100;
		if (lastBetChip != 0)
		{
			betChips [lastBetChip - 1].interactable = true;
			GameObject temp = GameObject.Find (betChips [lastBetChip - 1].name);
			temp.transform.localScale = new Vector3 (1f, 1f, 1f);
			lastBetChip = 5;
			GameObject g1 = GameObject.Find (betChips [lastBetChip - 1].name);
			g1.transform.localScale = new Vector3 (1.3f, 1.3f, 1.3f);
			betChips [lastBetChip - 1].interactable = false;
		}
		else
		{
			lastBetChip = 5;
			GameObject g2 = GameObject.Find (betChips [lastBetChip - 1].name);
			g2.transform.localScale = new Vector3 (1.3f, 1.3f, 1.3f);
			betChips [lastBetChip - 1].interactable = false;
		}
	}

	/// <summary>
	/// Same selection steps, with value 500 at slot 6.
	/// </summary>
	public void AddChip500()
	{
		betAmt = 500;
		if (lastBetChip != 0)
		{
			betChips [lastBetChip - 1].interactable = true;
			GameObject temp = GameObject.Find (betChips [lastBetChip - 1].name);
			temp.transform.localScale = new Vector3 (1f, 1f, 1f);
			lastBetChip = 6;
			GameObject g1 = GameObject.Find (betChips [lastBetChip - 1].name);
			g1.transform.localScale = new Vector3 (1.3f, 1.3f, 1.3f);
			betChips [lastBetChip - 1].interactable = false;
		}
		else
		{
			lastBetChip = 6;
			GameObject g2 = GameObject.Find (betChips [lastBetChip - 1].name);
			g2.transform.localScale = new Vector3 (1.3f, 1.3f, 1.3f);
			betChips [lastBetChip - 1].interactable = false;
		}
	}

	/// <summary>
	/// Same selection steps, with value 1000 at slot 7.
	/// </summary>
	public void AddChip1k()
	{
		betAmt = 1000;
		if (lastBetChip != 0)
		{
			betChips [lastBetChip - 1].interactable = true;
			GameObject temp = GameObject.Find (betChips [lastBetChip - 1].name);
			temp.transform.localScale = new Vector3 (1f, 1f, 1f);
			lastBetChip = 7;
			GameObject g1 = GameObject.Find (betChips [lastBetChip - 1].name);
			g1.transform.localScale = new Vector3 (1.3f, 1.3f, 1.3f);
			betChips [lastBetChip - 1].interactable = false;
		}
		else
		{
			lastBetChip = 7;
			GameObject g2 = GameObject.Find (betChips [lastBetChip - 1].name);
			g2.transform.localScale = new Vector3 (1.3f, 1.3f, 1.3f);
			betChips [lastBetChip - 1].interactable = false;
		}
	}

	/// <summary>
	/// Same selection steps, with value 3000 at slot 8.
	/// </summary>
	public void AddChip3k()
	{
		betAmt = 3000;
		if (lastBetChip != 0)
		{
			betChips [lastBetChip - 1].interactable = true;
			GameObject temp = GameObject.Find (betChips [lastBetChip - 1].name);
			temp.transform.localScale = new Vector3 (1f, 1f, 1f);
			lastBetChip = 8;
			GameObject g1 = GameObject.Find (betChips [lastBetChip - 1].name);
			g1.transform.localScale = new Vector3 (1.3f, 1.3f, 1.3f);
			betChips [lastBetChip - 1].interactable = false;
		}
		else
		{
			lastBetChip = 8;
			GameObject g2 = GameObject.Find (betChips [lastBetChip - 1].name);
			g2.transform.localScale = new Vector3 (1.3f, 1.3f, 1.3f);
			betChips [lastBetChip - 1].interactable = false;
		}
	}



	#endregion

	/// <summary>
	/// Empties both bet lists, destroys the chips and re-enables their colliders. The balance is
	/// refunded only when the chips had been charged (bIsnewBet). All rebet and send flags are
	/// reset so the next round starts from an empty table.
	/// </summary>
	override protected void ClearAllBetOnTable()
	{
		// Removal runs from the last element, so each remaining index stays valid.
		int sz = allBets.Size () - 1;
		while (allBets.Size () != 0)
		{
			allBets.RemoveElementAt (sz);
			sz = allBets.Size () - 1;
		}
			
		foreach (betInfo bet in allBetsInfo)
		{
			Destroy (bet.chipsPlaced.gameObject);
			bet.betCollider.enabled = true;
		}

		allBetsInfo.Clear ();

		if(bIsnewBet){
			dBalance += totalBet;
			balanceLabel.text = "" + string.Format ("{0:00.00}", (dBalance + fractdBalance));
		}

		// The cleared total becomes prevBetTotal before totalBet is zeroed.
		prevBetTotal = totalBet;
		totalBet = 0;
		bIsTableMaxBetLimit = false;
		totalBetLabel.text = "";
		paidAmt.text = "";
		winLabel.text = string.Empty;

		results.ClearBet ();

		bIsRebetNSpinOn = false;
		clearButton.SetActive (false);
		doubleButton.SetActive (false);
		bIsnewBet = true;
		bIsInitbet = true;
		bIsRebet = false;
		rebetButton.SetActive (false);
		initmaxbets ();
	}

	/// <summary>
	/// The counter is compared with 0, so every call settles the round. It rounds the win, writes a
	/// history row when a hand ID was given, and takes the balance from "MR" or from a pending
	/// refresh. The chips are hidden but kept, so Rebet can show them again.
	/// </summary>
	override public void CheckIfWheelHasStop()
	{
		numWheelStopMoving++;
		int numSpAmWheelSectorChildren = 0;
		if (numWheelStopMoving >= numSpAmWheelSectorChildren)
		{
			if (bIsSpAmRoulette)
			{
				GetComponent<SpAmCloseCamTimer> ().SetCamPosition ();
			}
			numWheelStopMoving = 0;
			//Rounding off winAmt
			double dWinAmt = double.Parse (winAmt);
			winAmt = System.Math.Round (dWinAmt, 2) + "";

			m_sWon = winAmt;
			if (!m_sHandID.Equals ("0"))
			{
				winLabel.text = "" + winAmt;
				hid.text = "" + m_sHandID;
				HistoryContent ();
			}
			else
			{
				winLabel.text = "";
				hid.text = "-----";
			}
			// A refresh that arrived during the spin supplies the balance instead of the "MR"
			// realchips.
			if(isRefreshChips == false){
				double_dBalance = arrivedBalance;
				dBalance = (int)double_dBalance;
				fractdBalance = double_dBalance - dBalance;
			}
			else
			{
				double_dBalance = tempDBalance;
				dBalance = (int)double_dBalance;
				fractdBalance = double_dBalance - dBalance;

				tempDBalance = 0;
				isRefreshChips = false;
			}

			balanceLabel.text = "" + string.Format ("{0:00.00}", (dBalance + fractdBalance));
			
			if (allBetsInfo != null)
			{
				foreach (betInfo bet in allBetsInfo)
				{
					bet.chipsPlaced.gameObject.SetActive (false);
				}
				totalBetLabel.text = string.Empty;
			}
			bIsWheelRotating = false;
			isWheelRotating = false;

			mrflag = false;
			// From now until the next "MR", refreshChips events use the blinking-button path.
			refreshatend = true;
			winAmt = string.Empty;
		}
	}

	public void ShowTweenLabel(string label)
	{
		showAlertBox (label, 1);
	}

	/// <summary>
	/// Same as ShowTweenLabel: shows the alert and hides it after two seconds.
	/// </summary>
	public void ShowTweenLabel1(string label)
	{
		alert.text = "Alert !";
		AlertBox.SetActive (true);
		AlertLabel.GetComponent<Text> ().text = label;
		StartCoroutine (HideAlert ());
	}

	/// <summary>
	/// Removes the first bet matching the type and position, destroying its chip and removing it
	/// from both lists at the same index. Outside rebet mode the amount is refunded. In rebet mode
	/// with uncharged chips, the remaining table total is charged instead. Example: a leftover
	/// table of 30 with 10 removed charges 20.
	/// </summary>
	public void RemoveBet(int _betType, string _betPos)
	{
		SFSObject temp = new SFSObject ();
		int t = 0;
		bool flag = false;
		for (int i = 0; i < allBets.Size (); i++)
		{
			temp = (SFSObject)allBets.GetSFSObject (i);
			if ((temp.GetInt (betType) == _betType) && (temp.GetUtfString (betPosition) == _betPos))
			{
				if (!bIsRebetNSpinOn)
				{
					double reductionAmt = temp.GetDouble (betAmount);
					clearBetamountsArray (getnos (_betType, int.Parse (_betPos)), reductionAmt);
					totalBet -= reductionAmt;
					totalBetLabel.text = string.Empty + totalBet;
					dBalance += reductionAmt;
					balanceLabel.text = "" + string.Format ("{0:00.00}", (dBalance + fractdBalance));
				}
				else
				{
					double reductionAmt = temp.GetDouble (betAmount);
					clearBetamountsArray (getnos (_betType, int.Parse (_betPos)), reductionAmt);
					totalBet -= reductionAmt;
					if (!bIsnewBet){
						prevBetTotal = 0;
						dBalance = dBalance - totalBet;

						bIsnewBet = true;
						bIsRebetNSpinOn = false;
						bIsRebet = true;
						rebetButton.SetActive(false);
					}
					totalBetLabel.text = string.Empty + totalBet;
					prevBetTotal = totalBet;
				}
				balanceLabel.text = "" + string.Format ("{0:00.00}", (dBalance + fractdBalance));

				Destroy (allBetsInfo [i].chipsPlaced.gameObject);
				t = i;
				flag = true;
				break;
			}
		}

		if(flag)
		{
			allBets.RemoveElementAt (t);
			allBetsInfo.RemoveAt (t);

			if (bIsTableMaxBetLimit)
			{
				bIsTableMaxBetLimit = false;
			}
		}

		// Clear and double are hidden once no bets remain.
		try
		{
			if (allBets.Size () <= 0 || allBets == null)
			{
				clearButton.SetActive (false);
				doubleButton.SetActive (false);
			}
		}
		catch (Exception e)
		{
		}
	}


	/// <summary>
	/// Clearing is refused while the wheel is rotating or a refresh is pending. It happens only
	/// while bets are accepted; the last result is moved into the strip first.
	/// </summary>
	public void ClearAllBet()
	{
		if (isWheelRotating == true)
		{
			ShowTweenLabel ("Please wait");
			return;
		}

		if (isRefreshChips)
		{
			ShowTweenLabel ("Accept Refresh Amount");
			return;
		}
		if (!bIsWheelRotating && BetAcceptFlag)
		{
			initmaxbets ();
			AppendPrevResult ();
			ClearAllBetOnTable ();
		}
		else if (!BetAcceptFlag)
		{
			ShowTweenLabel ("No More Play Please");
		}
	}

	void AnimateChipClear()
	{
		StartCoroutine ("WaitAndClear");
	}

	void RestorePreviousResults()
	{
		previousResultsLabel.text = "";
	}

	IEnumerator WaitAndClear()
	{
		yield return new WaitForSeconds (0.0f);
		ClearAllBetOnTable ();
	}

	/// <summary>
	/// Charges totalBet again, which holds last round's total, and shows the hidden chips. bIsRebet
	/// makes the FixedUpdate send step send this table. If the balance is too low, the table is
	/// cleared instead.
	/// </summary>
	public void Rebet()
	{
		if (!BetAcceptFlag)
		{
			ShowTweenLabel ("No More Play Please");
			return;
		}

		if (isRefreshChips)
		{
			ShowTweenLabel ("Accept Refresh Amount");
			return;
		}

		if (!bIsWheelRotating)
		{
			if (dBalance - totalBet >= 0)
			{
				dBalance -= totalBet;
				balanceLabel.text = "" + string.Format ("{0:00.00}", (dBalance + fractdBalance));
				bIsnewBet = true;
				bIsInitbet = false;
				AppendPrevResult ();
				results.ClearBet ();

				bIsRebetNSpinOn = false;
				rebetButton.SetActive (false);
				clearButton.SetActive (true);
				doubleButton.SetActive (true);
				foreach (betInfo bet in allBetsInfo)
				{
					bet.chipsPlaced.gameObject.SetActive (true);
				}
				totalBetLabel.text = string.Empty + prevBetTotal;
				bIsRebet = true;
				winLabel.text = string.Empty;
			}
			else
			{
				ShowTweenLabel ("Insufficient Balance");
				rebetButton.SetActive (false);
				ClearAllBet ();
			}
		}
	}


	/// <summary>
	/// True when doubling any bet would pass its own stored maximum; for example, 60 with a maximum
	/// of 100 gives 120 &gt; 100.
	/// </summary>
	public bool isAnyBetReachedMaxBet()
	{
		bool flag = false;
		SFSObject temp = new SFSObject ();
		for (int i = 0; i < allBets.Size () && !flag; i++)
		{
			temp = (SFSObject)allBets.GetSFSObject (i);
			double amt = temp.GetDouble (betAmount);
			double tempamt = temp.GetInt (maxbetlimit);
			if ((amt + amt) > tempamt)
			{
				flag = true;
			}
		}
		return flag;
	}

	/// <summary>
	/// False when doubling any number's exposure would pass STRAIGHTMAX.
	/// </summary>
	private bool canDoubleStraightBets()
	{
		bool flag = true;
		for (int i = 0; i < doublearrbets.Length && flag; i++)
		{
			if (doublearrbets [i] + doublearrbets [i] > STRAIGHTMAX)
				flag = false;

		}
		return flag;
	}

	/// <summary>
	/// Doubles every bet. Five guards run in order: rotation, bet window, pending refresh, per-bet
	/// maximum, straight cap and table cap. When the chips are uncharged (bIsnewBet false), twice
	/// the total must be affordable, because the current total is charged first and then added
	/// again.
	/// </summary>
	public void DoubleBet()
	{
		if (isWheelRotating == true)
		{
			ShowTweenLabel ("Please wait");
			return;
		}

		if (!BetAcceptFlag)
		{
			ShowTweenLabel ("No More Play Please");
			return;
		}

		if (isRefreshChips)
		{
			ShowTweenLabel ("Accept Refresh Amount");
			return;
		}

		if (isAnyBetReachedMaxBet ())
		{
			ShowTweenLabel ("Some Bets Will Reach MaxBet Limit, While Doing Double");
			return;
		}
	
		if (!canDoubleStraightBets ())
		{
			ShowTweenLabel ("Max Straight Bet Reached ");

			return;
		}
		if (totalBet + totalBet > maxTotalBetLimit)
		{
			ShowTweenLabel ("Spot play Reached MaxBet ");
			return;
		}

		if ((bIsnewBet ? totalBet : totalBet + totalBet) > dBalance)
		{
			ShowTweenLabel ("Insufficient Balance!");
			return;
		}
		if (!bIsWheelRotating && (dBalance - totalBet >= 0) && BetAcceptFlag)
		{
			if (dBalance - totalBet >= 0 && !bIsnewBet)
			{

				dBalance -= totalBet;
				bIsRebet = true;
			}
			bIsnewBet = true;
			results.ClearBet ();
			AppendPrevResult ();
			bIsRebetNSpinOn = false;
			SFSObject temp = new SFSObject ();
			for (int i = 0; i < allBets.Size (); i++)
			{
				temp = (SFSObject)allBets.GetSFSObject (i);
				double amt = temp.GetDouble (betAmount);

				if (totalBet >= maxTotalBetLimit)
				{
					return;
				}

				// A bet at its stored maximum is skipped with a message, and the loop goes on.
				if (amt == allBetsInfo [i].maxBet)
				{
					ShowTweenLabel ("Max Bet Limit Reached!");
				}
				else
				{
					double temptotalBet = amt;

					// A bet whose double would reach its maximum is raised only to the maximum;
					// only the difference is charged.
					if ((amt + amt) >= allBetsInfo [i].maxBet)
					{
						temptotalBet = allBetsInfo [i].maxBet - amt;
						totalBet += temptotalBet;
						amt = allBetsInfo [i].maxBet;
						dBalance -= temptotalBet;
						if (dBalance < 0)
						{
							return;
						}
						balanceLabel.text = "" + string.Format ("{0:00.00}", (dBalance + fractdBalance));
					}
					else
					{
						totalBet += amt;
						dBalance -= amt;
						if (dBalance < 0)
						{
							return;
						}
						balanceLabel.text = "" + string.Format ("{0:00.00}", (dBalance + fractdBalance));
						amt += amt;
					}
					if (totalBet > maxTotalBetLimit)
					{
						amt = maxTotalBetLimit - (totalBet - amt);
						totalBet = maxTotalBetLimit;
						bIsTableMaxBetLimit = true;
					}

					totalBetLabel.text = "" + totalBet.ToString ();
					Text theGUI = allBetsInfo [i].chipsPlaced.GetComponentInChildren<Text> ();
					theGUI.text = amt.ToString ();
					temp.PutDouble (betAmount, amt);
				}
			}

			doubleStriaghtBets();
		}
		else if (!BetAcceptFlag)
		{
			ShowTweenLabel ("No More Play Please");
		}
	}

	/// <summary>
	/// Doubles every exposure slot to match the doubled bets.
	/// </summary>
	private void doubleStriaghtBets()
	{
		for (int i = 0; i < doublearrbets.Length; i++)
			doublearrbets [i] = doublearrbets [i] * 2;
	}


	#region refresh

	/// <summary>
	/// Refresh button handler: credits the pending amount and stops the blinking.
	/// </summary>
	public void RefreshChips()
	{
		stopBlinkRefresh ();
	}

	/// <summary>
	/// Started by name, so stopBlinkRefresh can stop it with StopCoroutine by the same name.
	/// </summary>
	void strtBlinkRefresh()
	{
		RefreshButton.SetActive (true);
		StartCoroutine ("blinkButton");
	}

	/// <summary>
	/// Adds the pending amount to the integer part and splits the balance again. Example: 100 + 0.5
	/// with a refresh of 20.25 gives 120.75, which splits into 120 and 0.75.
	/// </summary>
	void stopBlinkRefresh()
	{
		StopCoroutine ("blinkButton");
		isRefreshChips = false;
		RefreshButton.SetActive (false);
		dBalance += refreshAmt;
		refreshAmt = 0;
		double_dBalance = dBalance + fractdBalance;
		dBalance = (int)double_dBalance;
		fractdBalance = double_dBalance - dBalance;
		balanceLabel.text = "" + string.Format ("{0:00.00}", (dBalance + fractdBalance));
		isRefreshTaken = false;
	}

	/// <summary>
	/// Swaps the button sprite every 0.4 seconds. When tot is between 50 and 59, the pending amount
	/// is credited and the coroutine stops itself through stopBlinkRefresh.
	/// </summary>
	IEnumerator blinkButton()
	{
		float timer = 0.0f;
		timer += Time.deltaTime;
		while (timer > 0.0f)
		{
			RefreshButton.GetComponent<Image> ().sprite = bingoAtlas.GetSpriteOfName ("refresh");
			yield return new WaitForSeconds (.4f);
			RefreshButton.GetComponent<Image> ().sprite = bingoAtlas.GetSpriteOfName ("refresh2");
			yield return new WaitForSeconds (.4f);
			if (tot >= 50 && tot < 60)
			{
				stopBlinkRefresh ();
			}
		}
	}
	#endregion

	/// <summary>
	/// Leaves the room, asks the server for chips, and removes this instance's response listener.
	/// </summary>
	public void LevelSelect()
	{
		sfxServer.Send (new LeaveRoomRequest ());
		sfxServer.Send (new ExtensionRequest ("getchips", new SFSObject ()));
		reset ();
	}

	/// <summary>
	/// Removes the listener, so a destroyed instance no longer receives extension responses.
	/// </summary>
	void OnDestroy ()
	{
		reset ();
	}

	private void reset()
	{
		sfxServer.RemoveEventListener (SFSEvent.EXTENSION_RESPONSE, OnGameMoveResponse);
	}

	private void clearBetamountsArray(int[] clearson,double betamt)
	{
		double p = betamt / clearson.Length;
		for (int i = 0; i < clearson.Length; i++)
		{
			if (System.Math.Round (doublearrbets [clearson [i]]) >= System.Math.Round (p))
			{
				doublearrbets [clearson [i]] = doublearrbets [clearson [i]] - p;
			}
		}

	}

	/// <summary>
	/// Shows each payout from WheelGamesPayoutDetails multiplied by 10.
	/// </summary>
	private void updatePayoutsDetails()
	{
		int payoutmultiplier = 10;
		payoutforstraight.text = "" + WheelGamesPayoutDetails.getStraightBet () * payoutmultiplier;
		payoutforsplit.text = "" + WheelGamesPayoutDetails.getSplitBet () * payoutmultiplier;
		payoutforstreet.text = "" + WheelGamesPayoutDetails.getStreetBet () * payoutmultiplier;
		payoutforcorner.text = "" + WheelGamesPayoutDetails.getCarnorBet () * payoutmultiplier;
		payoutfordozen.text = "" + WheelGamesPayoutDetails.getDozenBet () * payoutmultiplier;
		payoutforevenodd.text = "" + WheelGamesPayoutDetails.getEvenoddBet () * payoutmultiplier;
		payoutforsix.text = "" + WheelGamesPayoutDetails.getSixBet () * payoutmultiplier;
		payoutforzerofivebets.text = "" + WheelGamesPayoutDetails.getDoublezeroonerowBet () * payoutmultiplier;

	}

	public Text payoutforstraight;
	public Text payoutforsplit;
	public Text payoutforstreet;
	public Text payoutforcorner;
	public Text payoutfordozen;
	public Text payoutforevenodd;
	public Text payoutforsix;
	public Text payoutforzerofivebets;
	public GameObject m_gWheelCam;
	ZoomLatest m_oZoom;
	/// <summary>
	/// Set when the wheel stops and cleared by "MR"; it selects how refreshChips is handled after
	/// second 60.
	/// </summary>
	bool refreshatend = false;
	public GameObject m_gUICam;


	/// <summary>
	/// Expands a bet type and position into the numbers it covers, for the exposure array. Index 37
	/// stands for the number shown as "00". Unmapped OTHERBETS, FIVE, DOZEN or COLUMN positions,
	/// and unknown types, return null.
	/// </summary>
	public int[] getnos(int bettype , int betpos)
	{
		switch (bettype)
		{
		case OTHERBETS:
			switch (betpos)
			{
			// Positions 1 and 2 each give 18 numbers, and each gives the other's complement.
			// Position 1 traces to 1,3,5,7,9, 12,14,16,18, 19,21,23,25,27 and 30,32,34,36.
			case 1:
				int[] s1 = new int[18];
				for (int h = 0; h < 18; h++)
				{
					if (h < 5 || (h >= 9 && h <= 13))
					{
						s1 [h] = 2 * h + 1;
					}
					else
					{
						s1 [h] = 2 * (h + 1);
					}
				}

				return s1;

			case 2:
				int[] s2 = new int[18];
				for (int h = 0; h < 18; h++)
				{
					if (h < 5 || (h >= 9 && h <= 13))
					{
						s2 [h] = 2 * (h + 1);
					}
					else
					{
						s2 [h] = 2 * h + 1;
					}
				}

				return s2;

			// Positions 3 to 6: the evens 2 to 36, the odds 1 to 35, 1 to 18, and 19 to 36.
			case 3:
				int[] s3 = new int[18];
				for (int h = 0; h < 18; h++)
				{
					s3 [h] = 2 * (h + 1);
				}

				return s3;

			case 4:
				int[] s4 = new int[18];
				for (int h = 0; h < 18; h++)
				{
					s4 [h] = 2 * h + 1;
				}

				return s4;

			case 5:
				int[] s5 = new int[18];
				for (int h = 0; h < 18; h++)
				{
					s5 [h] = h + 1;
				}

				return s5;

			case 6:
				int[] s6 = new int[18];
				for (int h = 0; h < 18; h++)
				{
					s6 [h] = h + 19;
				}

				return s6;

			default:
                break;
			}
			break;

		case STRAIGHT:
			int[] s =new int[1];
			s[0] = betpos;
			return s;

		// Positions 1 to 11 pair p with the next row: 1 gives 1,4. Positions 12 to 22 are shifted
		// by one: 12 gives 2,5. Positions 23 to 33 are shifted by two: 23 gives 3,6. Positions 34
		// to 66 pair side by side: 34 gives 1,2, 35 gives 4,5, 46 gives 2,3. Others return {0,0}.
		case SPLIT:
			int[] sp = new int[2];
			if (((betpos - 1) / 11) == 0)
			{
				sp [0] = 3 * betpos - 2;
				sp [1] = 3 * betpos + 1;
				return sp;
			}
			else if (((betpos - 1) / 11) == 1)
			{
				sp [0] = 3 * (betpos - 11) - 1;
				sp [1] = 3 * (betpos - 11) + 2;
				return sp;
			}
			else if (((betpos - 1) / 11) == 2)
			{
				sp [0] = 3 * (betpos - 22);
				sp [1] = 3 * (betpos - 22) + 3;
				return sp;
			}
			else if (((betpos - 1) / 11) >= 3 && ((betpos - 1) / 11) <= 5)
			{
				sp [0] = 3 * ((betpos - 34) % 12) + 1 + (betpos - 34) / 12;
				sp [1] = 3 * ((betpos - 34) % 12) + 2 + (betpos - 34) / 12;
				return sp;
			}
			else
			{
				return sp;
			}

		// Street p covers 3p-2 to 3p; p = 1 gives 1,2,3.
		case STREET:
			int[] st = new int[3];
			st [0] = 3 * betpos - 2;
			st [1] = 3 * betpos - 1;
			st [2] = 3 * betpos;
			return st;

		// Below 12, corner p covers 3p-2, 3p-1, 3p+1 and 3p+2; p = 1 gives 1,2,4,5. From 12 on it
		// uses m = (p+1) % 12: p = 12 gives 2,3,5,6 and p = 22 gives 32,33,35,36.
		case CORNER:
			int[] cr = new int[4];
			if (betpos < 12)
			{
				cr [0] = 3 * betpos - 2;
				cr [1] = 3 * betpos - 1;
				cr [2] = 3 * betpos + 1;
				cr [3] = 3 * betpos + 2;
			}
			else
			{
				cr [0] = 3 * ((betpos + 1) % 12) - 1;
				cr [1] = 3 * ((betpos + 1) % 12);
				cr [2] = 3 * ((betpos + 1) % 12) + 2;
				cr [3] = 3 * ((betpos + 1) % 12) + 3;
			}
			return cr;

		// Fixed groups built from 0, 37 and the first numbers; position 9 covers five numbers: 0,
		// 37, 1, 2 and 3.
		case FIVE:
			switch(betpos)
			{
			case 1:
				int[] f1 = new int[2];
				f1 [0] = 0;
				f1 [1] = 37;
				return f1;

			case 2:
				int[] f2 = new int[2];
				f2 [0] = 0;
				f2 [1] = 1;
				return f2;

			case 3:
				int[] f3 = new int[2];
				f3 [0] = 0;
				f3 [1] = 2;
				return f3;

			case 4:
				int[] f4 = new int[2];
				f4 [0] = 2;
				f4 [1] = 37;
				return f4;

			case 5:
				int[] f5 = new int[2];
				f5 [0] = 3;
				f5 [1] = 37;
				return f5;

			case 6:
				int[] f6 = new int[3];
				f6 [0] = 0;
				f6 [1] = 1;
				f6 [2] = 2;
				return f6;

			case 7:
				int[] f7 = new int[3];
				f7 [0] = 0;
				f7 [1] = 37;
				f7 [2] = 2;
				return f7;

			case 8:
				int[] f8 = new int[3];
				f8 [0] = 2;
				f8 [1] = 37;
				f8 [2] = 3;
				return f8;

			case 9:
				int[] f9 = new int[5];
				f9 [0] = 0;
				f9 [1] = 37;
				f9 [2] = 1;
				f9 [3] = 2;
				f9 [4] = 3;
				return f9;

			default:
				break;
				
			}
			break;

		// Line p covers two rows, 3p-2 to 3p+3; p = 1 gives 1 to 6.
		case LINE:
			int[] sl = new int[6];
			sl [0] = 3 * betpos - 2;
			sl [1] = 3 * betpos - 1;
			sl [2] = 3 * betpos;
			sl [3] = 3 * betpos + 1;
			sl [4] = 3 * betpos + 2;
			sl [5] = 3 * betpos + 3;
			return sl;

		// Dozen 1, 2 or 3 covers 1-12, 13-24 or 25-36.
		case DOZEN:
			switch(betpos)
			{
			case 1:
				int[] d1 = new int[12];
				for (int h = 0; h < 12; h++) 
				{
					d1 [h] = h + 1;
				}

				return d1;

			case 2:
				int[] d2 = new int[12];
				for (int h = 0; h < 12; h++) 
				{
					d2 [h] = 12 + (h + 1);
				}

				return d2;

			case 3:
				int[] d3 = new int[12];
				for (int h = 0; h < 12; h++) 
				{
					d3 [h] = 24 + (h + 1);
				}

				return d3;

			default:
				break;
			}
			break;

		// Column c covers 3h + c for h from 0 to 11; column 1 gives 1, 4, ..., 34.
		case COLUMN:
			switch(betpos)
			{
			case 1:
				int[] a1 = new int[12];
				for (int h = 0; h < 12; h++) 
				{
					a1 [h] = 3 * h +1;
				}
				return a1;

			case 2:
				int[] a2 = new int[12];
				for (int h = 0; h < 12; h++) 
				{
					a2 [h] = 3 * h + 2;
				}
				return a2;

			case 3:
				int[] a3 = new int[12];
				for (int h = 0; h < 12; h++) 
				{
					a3 [h] = 3 * h + 3;
				}
				return a3;

			default:

			break;}
		break;

		default:
			break;
		}

		return null;
	}

	private void ZoomPositions()
	{
		m_oZoom.ResetZoom ();
	}

	private void OriginalCamerPositions()
	{
		m_gUICam.GetComponent<Camera> ().orthographicSize = 1f;

		m_gUICam.transform.localPosition = new Vector3 (0.0f, 0.0f, 0f);
		m_gWheelCam.transform.localPosition = new Vector3 (-570.92f, -1242.99f, 1499.679f);
		m_gWheelCam.GetComponent<Camera> ().fieldOfView = 51.1665f;
	}
	public override double BetAmt()
	{
		return betAmt;
	}

	public override bool BIsTableMaxBetLimit()
	{
		return bIsTableMaxBetLimit;
	}

	public override bool BIsWheelRotating()
	{
		return bIsWheelRotating;
	}
}
