/*
 * Runs the client side of a timed roulette round over a SmartFoxServer connection. A clock (tot),
 * derived each physics step from a stopwatch and the network manager, opens and closes betting and
 * sends the bet list at second 27. It then reacts to the server's "MR" result and "refreshChips"
 * messages. Bets live in two parallel lists, allBets (the SFS objects sent to the server) and
 * allBetsInfo (the chip objects and colliders), which every add, merge and removal keeps
 * index-aligned, while doublearrbets tracks the stake on each single number for the STRAIGHTMAX
 * cap. Local bet actions debit dBalance; the server's balance replaces it once the wheel stops.
 * After a spin the previous bets stay in allBets with their chips hidden, so Rebet, DoubleBet or a
 * new chip can reuse them.
 */
using UnityEngine;
using System.Collections;
using System;
using Sfs2X;
using Sfs2X.Core;
using Sfs2X.Requests;
using Sfs2X.Entities;
using Sfs2X.Entities.Data;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Threading;

/// <summary>
/// Supplies the bet hooks and the game response handler for Roulette12TimerGameManager; allBets,
/// allBetsInfo, totalBet, prevBetTotal, betAmt, maxTotalBetLimit and the bet key names are not
/// declared here and are inherited.
/// </summary>
public class Roulette12TimerGameLogic : Roulette12TimerGameManager {

	/// <summary>
	/// Bet type codes that getnos switches on; the value reaches AddSFSBetObject as _betType and is
	/// stored in each bet object under the betType key.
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

	/// <summary>
	/// Hash code of the instance whose Start ran last; OnGameMoveResponse handles "MR" only when
	/// the current instance matches, so an earlier instance does not also react.
	/// </summary>
	private static int HashId= -1;

	public string num = "0";
	private string winAmt = "0";
	/// <summary>
	/// Clock second at which FixedUpdate raises sendFlag, three seconds after betting closes at
	/// second 24.
	/// </summary>
	private int sendBetsSecond=27;
	/// <summary>
	/// True when the next send should transmit the table as a fresh round; ClearAllBetOnTable sets
	/// it and FixedUpdate clears it once a non-empty list has gone out.
	/// </summary>
	private bool bIsInitbet=true;
	/// <summary>
	/// False from StartWheelRotation until the player acts again; while false, the entries in
	/// allBets belong to the finished spin and have not been charged again.
	/// </summary>
	private bool bIsnewBet = true;
	private bool emptyflag = true;
	private double minBetAmount = 2;	
	/// <summary>
	/// The balance is split so dBalance holds the whole units used in bet checks and fractdBalance
	/// the remainder; the balance label shows their sum.
	/// </summary>
	private double double_dBalance = 0;
	private  double dBalance = 0;
	private  double fractdBalance = 0;
	public Roulette12TimerBaseRotation innerWheel;
	public Roulette12TimerBaseRotation baseWheel;
	
	private Roulette12TimerShowResults results;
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
	/// Balance from the last "MR" message, applied in CheckIfWheelHasStop so the shown balance
	/// changes only when the wheel stops.
	/// </summary>
	private double arrivedBalance = 0;
	
	public Transform ballPosition;

	private bool individualMaxFlag =false;
	private bool totalMaxFlag=false;

	private string loadLevelLabel = "SpecialRoulette12Timer"; 

	public AudioClip clipSound;
	public AudioClip SpinSound;
	
	protected Vector3 baseBallPosition;
	private Roulette12TimerBallSpeedManager ballManager;
	
	protected int numWheelStopMoving;
	private int nInnerWheel=0;
	private bool bIsRebet=false;
	public  bool bIsSpRoulette12;
	
	private GameObject pinkCircle;	
	private Timer t;
	/// <summary>
	/// Current round second, rebuilt every FixedUpdate; the betting, sending and rebet phases all
	/// compare against it.
	/// </summary>
	private float tot=0;	
	private bool sendSpin=false;
	private bool sendFlag=false;
	private bool sentStatusFlag=false;

	public Text TimerLabel;
	private bool finalRotationFlag=false;
	private bool totInitFlag = false;
	/// <summary>
	/// True while the clock is in the open-betting part of the round; ClearAllBet, Rebet and
	/// DoubleBet read it through BetAcceptFlag.
	/// </summary>
	private bool betAcceptFlag = false;
	/// <summary>
	/// True while the previous round's bets are on offer for Rebet; AddSFSBetObject refuses chips,
	/// and the windows hide the rebet button instead of clear and double.
	/// </summary>
	private bool bIsRebetNSpinOn = false;
	private bool isWindowopend=false;
	
	/// <summary>
	/// Balance from a refreshChips message received while a result is pending; used instead of
	/// arrivedBalance when the wheel stops.
	/// </summary>
	private double tempDBalance = 0;
	public bool isRefreshChips = false;
	public GameObject RefreshButton;
	/// <summary>
	/// Sum of refresh amounts received in one blinking cycle; added to dBalance when the refresh is
	/// accepted.
	/// </summary>
	private double refreshAmt = 0;
	private bool isRefreshTaken = false;

	public GameObject m_gRulesWindow;
	private GameObject AlertBox, AlertLabel;
	public Text alert;


	private GameObject[] m_gDisableClick;
	private GameObject[] m_gBetRegion;
	private GameObject m_gHistory;
	public Text m_lBallPosLabel;
	public Text m_lPlayLabel;
	public Text m_lWonLabel;
	public Text m_lNoLabel;
	public Text m_lHandIDLabel;
	public string m_sBallPos;
	public string m_sWon;
	public string m_sHandID;
	/// <summary>
	/// Set after the first history row so later rows get an extra separating newline.
	/// </summary>
	private int flag=0;
	private int count=0;
	/// <summary>
	/// Guards AppendPrevResult so the previous result is appended once per round; reset on each
	/// "MR".
	/// </summary>
	private bool clr= false;

	public Text hid;
	/// <summary>
	/// Remembers that clear and double were visible when a window opened, so closing it shows them
	/// again.
	/// </summary>
	private bool isclearenable=false;
	public bool isWheelRotating=false;
	public Button ButtonHistory;
	public Button ButtonRules;
	private bool mrflag=false;
	/// <summary>
	/// True from the wheel stopping until the next "MR"; lets a refreshChips message after second
	/// 30 start the refresh button instead of holding the balance for the spin.
	/// </summary>
	private bool refreshatend =false;

	/// <summary>
	/// Puts the UI and wheel cameras back to fixed size, position and field of view.
	/// </summary>
	void OriginalCamerPositions(){
		m_gUICam.GetComponent<Camera>().orthographicSize = 1.0f;
		m_gUICam.transform.localPosition = new Vector3(0.0f, 0, 0);
		
		m_gWheelCam.transform.localPosition = new Vector3(-570.92f, -1184.933f, 1457.688f);
		m_gWheelCam.GetComponent<Camera>().fieldOfView = 51.1665f;
	}
	
	/// <summary>
	/// Adds one row to the history columns from m_sBallPos, totalBet, m_sWon and m_sHandID, then
	/// empties those strings so the next row needs fresh values; count numbers the rows from 1.
	/// </summary>
	public void HistoryContent(){
		count++;
		if(flag != 0){
			m_lBallPosLabel.text += "\n";
			m_lPlayLabel.text += "\n";
			m_lWonLabel.text += "\n";
			m_lNoLabel.text += "\n";
			m_lHandIDLabel.text += "\n";
			
		}
		// A ball position of 19 is written as 00 in the history; any other value is shown as
		// received.
		if(double.Parse(m_sBallPos) == 19)
		{
			m_lBallPosLabel.text += "\n00";
		}
		else
		{
			m_lBallPosLabel.text += "\n"+m_sBallPos;
		}
		// totalBet still holds the stake of the hand just played, because CheckIfWheelHasStop only
		// empties its label.
		m_lPlayLabel.text += "\n"+(totalBet).ToString();
		m_lWonLabel.text += "\n"+m_sWon;
		m_lNoLabel.text += "\n"+ count.ToString();
		m_lHandIDLabel.text += "\n"+ m_sHandID;
		
		m_sBallPos = string.Empty;
		m_sWon = string.Empty;
		m_sHandID = string.Empty;
		flag =1;
	}

	/// <summary>
	/// Opens the history window, closing the rules window first since only one may be open; refused
	/// while a refresh amount awaits acceptance.
	/// </summary>
	public void ShowHistory()
	{
		if (isRefreshChips) {
			ShowTweenLabel ("Accept Refresh Amount");
			return;
		}

		if(isWindowopend)
			HideRules();
		
		isWindowopend = true;
		m_gHistory.SetActive(true);

		// While a rebet is pending the rebet button is hidden; otherwise visible clear and double
		// buttons are hidden and isclearenable records that closing must bring them back.
		if (bIsRebetNSpinOn) {
			rebetButton.SetActive(false);
		} else 
		{
			if(clearButton.active)
			{
				clearButton.SetActive(false);
				doubleButton.SetActive(false);
				isclearenable= true;
			}

		}
	}

	/// <summary>
	/// Reverses ShowHistory: restores the rebet button, or clear and double only if the window hid
	/// them.
	/// </summary>
	public void HideHistory()
	{
		m_gHistory.SetActive(false);

		if (bIsRebetNSpinOn) {
			rebetButton.SetActive(true);
		} else 
		{
			if(isclearenable)
			{
				clearButton.SetActive(true);
				doubleButton.SetActive(true);
				isclearenable=false;
			}
		}
		isWindowopend = false;
	}

	/// <summary>
	/// Same flow as ShowHistory for the rules window, refreshing the payout texts each time it
	/// opens.
	/// </summary>
	public void ShowRules()
	{
		if (isRefreshChips) {
			ShowTweenLabel ("Accept Refresh Amount");
			return;
		}

		if(isWindowopend)
			HideHistory();

		updatePayoutsDetails();
		isWindowopend = true;

		m_gRulesWindow.SetActive(true);

		if (bIsRebetNSpinOn) {
			rebetButton.SetActive(false);
		} else 
		{
			if(clearButton.active)
			{
				clearButton.SetActive(false);
				doubleButton.SetActive(false);
				isclearenable= true;
			}
			
		}
	}
	
	/// <summary>
	/// Mirrors HideHistory for the rules window.
	/// </summary>
	public void HideRules()
	{
		m_gRulesWindow.SetActive(false);
		if (bIsRebetNSpinOn) {
			rebetButton.SetActive(true);
		} else 
		{
			if(isclearenable)
			{
				clearButton.SetActive(true);
				doubleButton.SetActive(true);
				isclearenable=false;
			}
			
		}
		isWindowopend = false;

	}

	public double getDBalance() {
		return dBalance;
	}

	/// <summary>
	/// STRAIGHTMAX caps the amount on any one number summed across all bets covering it, checked
	/// through doublearrbets.
	/// </summary>
	double STRAIGHTMAX = 3000;
	double OUTSTRAIGHTMAX = 18000;

	/// <summary>
	/// Amount staked on each number, indexed by the numbers getnos returns; a multi-number bet adds
	/// its amount divided evenly among the covered numbers.
	/// </summary>
	private double[] doublearrbets = new double[20];
	 
	/// <summary>
	/// Looks up scene objects, subscribes OnGameMoveResponse to extension responses (removed again
	/// in reset), records this instance in HashId and loads the balance shortly after through
	/// GetBalance.
	/// </summary>
	protected override void Start() {
		try{
			// A failure to change resolution is ignored so the rest of the setup still runs.
			Screen.SetResolution (Screen.currentResolution.width, Screen.currentResolution.height, true);
		}catch(Exception){
		}
		Screen.sleepTimeout = SleepTimeout.NeverSleep;

		results = GetComponent<Roulette12TimerShowResults>();
		bingoAtlas = otherScript.GetComponent<BingoAtlas>();
		
		pinkCircle = GameObject.Find("pink_circle");
		
		networkManager = GameObject.FindGameObjectWithTag("NetworkManager").GetComponent<NetworkManager>();
		sfxServer = networkManager.SfxServer;
		
		sfxServer.AddEventListener(SFSEvent.EXTENSION_RESPONSE, OnGameMoveResponse);
		
		// Objects tagged Disable and BetRegion are cached for EnableClick and DisableClick.
		m_gDisableClick = GameObject.FindGameObjectsWithTag("Disable");
		m_gBetRegion = GameObject.FindGameObjectsWithTag("BetRegion");
		
		m_gHistory = GameObject.Find("HistoryWindow");
		m_gHistory.SetActive(false);

		// Both bet lists start empty and stay index-aligned for the life of the scene.
		allBets = new SFSArray();
		allBetsInfo = new List<betInfo>();
		baseBallPosition = ballPosition.position;
		ballManager = ballPosition.parent.GetComponent<Roulette12TimerBallSpeedManager>();
		
		maxTotalBetLimit = 1000000;
		bIsSpRoulette12 = true;
		clearButton.SetActive(false);
		doubleButton.SetActive(false);
		
		GetComponent<AudioSource>().clip = clipSound;
		playerIDLabel.text = networkManager.userID;
		HashId = GetHashCode();

		StartCoroutine(GetBalance());
		m_gRulesWindow.SetActive(false);

		RefreshButton.SetActive(false);
		rebetButton.SetActive(false);

		try{
			AlertBox = GameObject.Find("AlertBox");
			AlertLabel = GameObject.Find("AlertMsg");
		}catch(Exception){
		}
		// hideAlertBox uses AlertBox and AlertLabel, so the lookups above must have found them.
		hideAlertBox();
		initmaxbets();


		ButtonHistory.interactable = true;
		ButtonRules.interactable = true;

		m_oZoom = Camera.main.GetComponent<ZoomLatest>();

		// Every ButtonScript component, and every EventTrigger attached to a Button, is removed
		// from the scene.
		ButtonScript[] butns=FindObjectsOfType<ButtonScript>();
		Debug.Log("Total button Script:"+butns.Length);
		foreach(ButtonScript btn in butns)
		{
			Destroy(btn.GetComponent<ButtonScript>());
		}
		Button[] Buttn=FindObjectsOfType<Button>();
		Debug.Log("Total button:"+Buttn.Length);
		foreach(Button btn in Buttn)
		{
			if(btn.gameObject.GetComponent<UnityEngine.EventSystems.EventTrigger>())
			{
				Destroy(btn.gameObject.GetComponent<UnityEngine.EventSystems.EventTrigger>());
			}
		}

	}

	private ZoomLatest m_oZoom;
	/// <summary>
	/// Resets the main camera's zoom before a spin.
	/// </summary>
	void ZoomPositions()
	{
		m_oZoom.ResetZoom();
	}
	private int correction =0;
	private bool spinflag =false;
	private bool paused =false;
	private bool ispaused = false;
	private bool isfocused =false;
	private bool iswheeltime = false;
	DateTime sdt;
	DateTime edt;
	private bool clockRunning = true;
	private bool sitIdleSent = false;
	/// <summary>
	/// Stopwatch second at pause and seconds spent paused; OnApplicationFocus combines them to
	/// rebuild the clock.
	/// </summary>
	private int pauseElaps =0;
	private int idleTime = 0;
	private static Dictionary<string,int> lb;


	/// <summary>
	/// Tells the server about a pause through "sitidle" with the current clock second. If the wheel
	/// is turning or the clock is at 30 or later, the client also leaves the room and will rejoin
	/// on focus; otherwise it records when the pause began so the clock can be rebuilt. sitIdleSent
	/// tells OnApplicationFocus which recovery to run.
	/// </summary>
	void OnApplicationPause(bool pauseStatus) {

		paused = pauseStatus;
		SFSObject sfso = new SFSObject();
		if ((bIsWheelRotating && paused) || (tot >= 30 && paused)) {
			sfso.PutInt ("clockvalue", ((int)tot));
			sfxServer.Send (new ExtensionRequest ("sitidle", sfso));
			sfxServer.Send (new LeaveRoomRequest ());
			iswheeltime = true;
			sitIdleSent = true;
		} else if (paused) {
			pauseElaps = (int)(NetworkManager.st.ElapsedMilliseconds/1000);
			sdt = System.DateTime.Now;
			// Before second 24 betting is still open, so clear and double are hidden until focus
			// restores them according to the rebuilt clock.
			if (tot < 24) {
				clearButton.SetActive (false);
				doubleButton.SetActive (false);
			}
			ButtonHistory.interactable = false;
			ButtonRules.interactable = false;

			sfso.PutInt ("clockvalue", ((int)tot));
			sfxServer.Send (new ExtensionRequest ("sitidle", sfso));

			sitIdleSent = true;
		}

	}


	/// <summary>
	/// On focus the recovery depends on what OnApplicationPause did. After leaving the room it
	/// sends "sitactive" and rejoins the last room. After a plain pause it rebuilds the clock from
	/// the stopwatch second at pause plus the wall-clock seconds away, then restores the buttons
	/// for the resulting phase. Nothing is recovered when no "sitidle" was sent.
	/// </summary>
	void OnApplicationFocus(bool focusStatus) {
		isfocused = focusStatus;
		ShowTweenLabel1("	Please wait\n ");
		
		if ((bIsWheelRotating && isfocused && sitIdleSent) || (iswheeltime && isfocused && sitIdleSent)) {
			bIsWheelRotating = false;
			SFSObject sfso = new SFSObject();
			sfxServer.Send(new ExtensionRequest("sitactive",sfso));
			networkManager.LastJoinRoom();
			ShowTweenLabel("	Please wait\n refreshing the screen");
			iswheeltime =false;
			sitIdleSent =false;
			
		} else 
		
		if (isfocused && sitIdleSent) {
			clockRunning =false;
			edt = System.DateTime.Now;
			// Example: paused at stopwatch second 100 and away 8 seconds with no correction gives
			// setTimeValue12(107), the -1 taking one second off the idle span.
			idleTime = (int)(edt - sdt).TotalSeconds;

			networkManager.setTimeValue12(correction + pauseElaps + idleTime -1);
			tot = (int)(NetworkManager.st.ElapsedMilliseconds/1000) + networkManager.getTimeValue;
			clockRunning =true;
			sentStatusFlag = false;
			sfxServer.Send( new ExtensionRequest( "sitactive", new SFSObject() ) );
			ShowTweenLabel1("	Please wait\n ");
			
			ispaused = true;
			// Back inside the open window before second 24: clear and double return only when bets
			// exist and no rebet is pending; otherwise bIsInitbet becomes true only for an empty
			// table, and a pending refresh is accepted.
			if (tot > 0 && tot < 24) {
				if(totalBet > 0 && !rebetButton.active) 
				{
					clearButton.SetActive(true);
					doubleButton.SetActive(true);
					ButtonHistory.interactable = true;
					ButtonRules.interactable = true;
					ispaused = false;
					bIsRebet = true;
				} else
				{
					ButtonHistory.interactable = true;
					ButtonRules.interactable = true;
					ispaused = false;
					bIsRebet = false;
					bIsInitbet = totalBet == 0;
					if(isRefreshChips)
					{
						stopBlinkRefresh();
					}
				}
			}
			// Back during the spin phase betting stays closed and a pending refresh is applied at
			// once.
			if (tot > 30 && tot < networkManager.Specialroulette12value) {
				betAcceptFlag = false;
				ispaused = true;
				if(isRefreshChips)
				{
					stopBlinkRefresh();
				}

			}
			clockRunning = true;
			sitIdleSent = false;
			
		}

	}

	/// <summary>
	/// Zeros the per-number stake totals; called on start and whenever the table is cleared.
	/// </summary>
	private void initmaxbets()
	{
		for(int i=0;i<doublearrbets.Length;i++)
		{
			doublearrbets[i]=0;
		}
	}

	void hideAlertBox(){
		alert.text = string.Empty;
		AlertBox.SetActive(false);
		AlertLabel.GetComponent<Text>().text = string.Empty;
	}
	
	/// <summary>
	/// Type 1 hides the box after two seconds; any other type leaves it open until hideAlertBox
	/// runs.
	/// </summary>
	void showAlertBox(String msg,int type){
		alert.text="Alert !";
		AlertBox.SetActive(true);
		AlertLabel.GetComponent<Text>().text = msg;
		if(type == 1){
			StartCoroutine(HideAlert());
		}
	}
	
	
	IEnumerator HideAlert(){
		yield return new WaitForSeconds(2f);
		hideAlertBox();
	}

	/// <summary>
	/// Enables every button under the Disable-tagged objects and shows the bet regions;
	/// DisableClick is the exact reverse.
	/// </summary>
	public void EnableClick() {
		foreach (GameObject go in m_gDisableClick) {
			Button[] btns = go.GetComponentsInChildren<Button>();
			foreach (Button btn in btns) {
				btn.enabled = true;
			}
		}
		
		foreach (GameObject go in m_gBetRegion) {
			go.SetActive(true);
		}
	}

	public void DisableClick() {
		foreach (GameObject go in m_gDisableClick) {
			Button[] btns = go.GetComponentsInChildren<Button>();
			foreach (Button btn in btns) {
				btn.enabled = false;
			}
		}
		
		foreach (GameObject go in m_gBetRegion) {
			go.SetActive(false);
		}
	}

	/// <summary>
	/// Reads the balance after a short wait and splits it: 125.75 gives dBalance 125 and
	/// fractdBalance 0.75, shown as 125.75; the format pads to two integer digits, so 5.5 shows as
	/// 05.50.
	/// </summary>
	IEnumerator GetBalance() 
	{
		yield return new WaitForSeconds(0.01f);
		double_dBalance = networkManager.DRealChips;
		dBalance = (int)double_dBalance;
		fractdBalance = double_dBalance - dBalance;
		balanceLabel.text = "" + string.Format("{0:00.00}", (dBalance + fractdBalance) );
		
	}

	public bool BetAcceptFlag 
	{
		get 
		{
			return betAcceptFlag;
		}
	}
	/// <summary>
	/// Keyboard shortcuts: D doubles and C clears, only while the matching button is visible.
	/// </summary>
	void Update() {	
		if(Input.GetKeyDown(KeyCode.D) && doubleButton.active)
		{
			DoubleBet();
		}	
		if(Input.GetKeyDown(KeyCode.C) && clearButton.active)
		{
			ClearAllBet();
		}
	}
	/// <summary>
	/// Adds to networkManager.timeValue the gap between v and the current
	/// stopwatch-plus-getTimeValue reading. Example: a reading of 28 with v 30 gives correction 2,
	/// so timeValue grows by 2; correction is then zeroed so FixedUpdate adds nothing extra.
	/// </summary>
	void setCorrection(int v){
		
		correction = v -((int)(NetworkManager.st.ElapsedMilliseconds/1000) + networkManager.getTimeValue);
		networkManager.timeValue = networkManager.timeValue + correction;
		
		correction = 0;
	}

	/// <summary>
	/// Drives the round each physics step while the clock runs and the network manager's waitFlag
	/// is set: rebuilds tot, checks the connection, decides when bets are sent, updates the timer
	/// circle and betting phase, and performs any pending send.
	/// </summary>
	void FixedUpdate() {
		if(clockRunning && networkManager.waitFlag){
		int temp = correction + (int)(NetworkManager.st.ElapsedMilliseconds/1000);
		networkManager.setTimeValue12(temp);
		temp = correction + (int)(NetworkManager.st.ElapsedMilliseconds/1000);
		// tot is whole seconds, so the equality tests below hold for every step within one second.
		tot = temp + networkManager.getTimeValue;
		checkNetWork ();
		if(baseWheel.getFinalRotationFlag()){
			baseWheel.setFinalRotationFlag(false);
		}
		// After tot reaches Specialroulette12value, totInitFlag skips the send and end checks for
		// one step.
		if (totInitFlag) {
			totInitFlag = false;
		} else {
			// Many steps fall within second 27, so sentStatusFlag lets only the first of them
			// raise sendFlag; it is cleared again near the end of the round.
			if (tot == sendBetsSecond  && !sentStatusFlag) {
				sendFlag = true;
				sentStatusFlag = true;
				bIsWheelRotating = false;
			}
			if (tot == networkManager.Specialroulette12value) {
				try {
					totInitFlag = true;
				} catch (Exception) {
				}
				
			}
		}

		// At second 0 a prompt shows on each step: a rebet reminder when previous bets are on
		// offer, otherwise a request to bet; after a pause clear and double come back when bets
		// exist.
		if(tot == 0) {
			if(totalBet > 0 && rebetButton.active)
			{
				ShowTweenLabel("Please click on Rebet button");
			}	
			else
			{
				ShowTweenLabel("Please Place The Bet");
			}
			if(ispaused && totalBet > 0 && !rebetButton.active)
			{
				clearButton.SetActive(true);
				doubleButton.SetActive(true);
			}
		}


		// Betting phase from 0 to 30 while totflag is unset. With remaining = 30 - tot, more than
		// 16 left is green, 7 to 16 left is yellow, and 6 or fewer is red with betting closed.
		// Example: tot 20 leaves 10, yellow; tot 25 leaves 5, red.
		if (!networkManager.totflag) {
			if(tot >=0 && tot <= 30){
				if((30-tot) <= 16 && (30-tot) > 6){
					if(!ButtonHistory.interactable){
						ButtonHistory.interactable = true;
						ButtonRules.interactable = true;
					}
					betAcceptFlag = true;
					pinkCircle.GetComponent<Image>().color=Color.yellow;
				} else if(((30-tot) <= 6)) {
					// betAcceptFlag is still true only on the first red step, so the previous
					// result is appended and the result display cleared once as betting closes.
					if(betAcceptFlag) {
						AppendPrevResult();
						results.ClearBet();
					}

					betAcceptFlag = false;
					pinkCircle.GetComponent<Image>().color=Color.red;
					ButtonHistory.interactable = false;
					ButtonRules.interactable = false;
					if(isWindowopend)
					{
						HideHistory();
						HideRules();
					}
				} else {
					if(!ButtonHistory.interactable){
						ButtonHistory.interactable = true;
						ButtonRules.interactable = true;
					}
					betAcceptFlag = true;
					pinkCircle.GetComponent<Image>().color=Color.green;
				}
				// The circle empties as time passes: tot 15 gives fill 0.5 and tot 30 gives 0.
				pinkCircle.GetComponent<Image>().fillAmount = 1.0f - (tot/30);
			
				// At 30, totflag switches later steps to the spin branch below.
				if(tot==30){
					networkManager.totflag = true;
					betAcceptFlag = false;
				}

				TimerLabel.text = "Time Left: " + (30-tot);
			}
		}
		else {
			// Spin phase: the timer circle and label stay blank until Specialroulette12value.
			if(tot > 30 && tot <= networkManager.Specialroulette12value){
				betAcceptFlag = false;
				pinkCircle.GetComponent<Image>().color=Color.clear;
				TimerLabel.text = " ";
				pinkCircle.GetComponent<Image>().fillAmount = 0f;
			}

			// From one second before the round ends, the previous bets are dropped if dBalance
			// cannot cover prevBetTotal, and otherwise offered through the rebet button;
			// sentStatusFlag is reset so the next round can send again.
			if(tot >= networkManager.Specialroulette12value-1){
				sentStatusFlag = false;
				checkNclearReBet();
				if(totalBet > 0) 
				{
					rebetButton.SetActive(true);
					bIsRebetNSpinOn = true;
				}
				
				pinkCircle.GetComponent<Image>().fillAmount = 0f;
			}
		}

		if(sendSpin)
			{
				try{
					sendSpin = false;
				}catch(Exception){
				}
			}
			// A rebet or fresh round sends allBets when totalBet is positive, and an empty list
			// otherwise. Any other state (the finished spin's bets left untouched) clears the
			// table and sends an empty list. Both send methods lower sendFlag.
			if(sendFlag)
			{
				try
				{
					if(bIsRebet || bIsInitbet)
					{
						if(bIsRebet)
						{
							bIsRebet = false;
						}
						if(totalBet > 0)
						{
							// A non-empty send ends the fresh-round state, so next round the
							// untouched bets take the clearing branch unless Rebet, DoubleBet or a
							// new chip sets bIsRebet.
							bIsInitbet = false;
						}
						if(totalBet > 0)
						{
							SendBetDetails();
						}else
						{
							SendEmptyBetDetails();
						}
					}
					else{
						ClearAllBetOnTable();

						SendEmptyBetDetails();
					}
				}
				catch(Exception)
				{
				}
			}
		}
	}
	/// <summary>
	/// Runs each FixedUpdate; a dropped connection shows a lasting alert and asks the network
	/// manager to reload the login screen.
	/// </summary>
	private void checkNetWork()
	{
		if(!sfxServer.IsConnected)
		{
			showAlertBox("Please Wait Network is not Responding", 2);
			networkManager.reLoadLoginScreen();	
		}
	}

	/// <summary>
	/// Same alert and reload without checking the connection; used when an "MR" message cannot be
	/// read or repeats a hand id.
	/// </summary>
	private void checkNetWork1()
	{
		showAlertBox("Please Wait Network is not Responding", 2);
		networkManager.reLoadLoginScreen();
	}
	
	/// <summary>
	/// Shows a self-hiding alert and loads scene index 0.
	/// </summary>
	private void reLoadLoginScreen()
	{
		showAlertBox("ReLogin Again", 1);
		Application.LoadLevel(0);
		
	}

	/// <summary>
	/// Runs every check and returns false if any fails; each failure shows its message, and a later
	/// message replaces an earlier one. Example: minBet 10, nothing yet on the position and a chip
	/// of 5 gives 5 &lt; 10, which shows the minimum message unless dBalance is below 10.
	/// </summary>
	private bool checkValidness(int bettype, string betpos, int minBet, int maxBet, double betAmt) 
	{
		bool valid = true;

		if (totalBet >= maxTotalBetLimit)
		{
			ShowTweenLabel("Max Bet Limit Reached!");
			valid=false;
		}
		
		if (dBalance <= 0 || betAmt > dBalance) 
		{
			ShowTweenLabel("Insufficient Balance To Place Bet");
			valid=false;
		}
		
		if ((getBetAmtOnPos(bettype, betpos) + betAmt) < minBet) 
		{
			if (dBalance < minBet) 
			{
				ShowTweenLabel("Insufficient Balance To Place Bet");
			}
			else 
			{
				ShowTweenLabel("Minimum Bet Amount is :" + minBet);
			}
			valid=false;
		}
		// Only a position already at or above maxBet is rejected here; a chip that would pass
		// maxBet is capped in AddSFSBetObject or rejected by CheckForOverrideBet.
		if (getBetAmtOnPos(bettype, betpos) >= maxBet)
		{
			ShowTweenLabel("Maximum Bet Amount is :" + maxBet);
			valid=false;
		}

		return valid;
	}
	
	/// <summary>
	/// Sums the amounts of every allBets entry with the same type and position string; 0 when none
	/// match.
	/// </summary>
	private double getBetAmtOnPos(int bettype, string betPos) 
	{
		double betsumReq = 0;
		
		SFSObject allBetInfo = new SFSObject();
		for ( int i = 0; i < allBets.Size(); i++ )
		{	
			allBetInfo = (SFSObject) allBets.GetSFSObject(i);		
			if ((betPos == allBetInfo.GetUtfString(betPosition)) && (bettype == allBetInfo.GetInt(betType))) 
			{
				betsumReq = betsumReq + allBetInfo.GetDouble(betAmount);
			}
		}
		
		return betsumReq;
	}
	
	/// <summary>
	/// Returns true when dBalance can cover prevBetTotal; otherwise clears the table and appends
	/// the previous result.
	/// </summary>
	private bool checkNclearReBet() {
		bool flag = false;
		if (dBalance < prevBetTotal) {
			ClearAllBetOnTable();
			AppendPrevResult();
		} else {
			flag = true;	
		}
		
		return flag;
	}

	/// <summary>
	/// Places betAmt on one position. It refuses while a rebet is pending or if the chip would push
	/// any covered number past STRAIGHTMAX, then validates. On the first chip after a spin it
	/// settles the previous bets, then caps the amount. Finally it merges into an existing entry
	/// through CheckForOverrideBet or creates a new chip and bet object.
	/// </summary>
	public override void AddSFSBetObject(int _betType, string _betPos, Vector3 _betPosition, ref Collider _betCollider, int _minBet, int _maxBet) 
	{
		if (bIsRebetNSpinOn) {
			ShowTweenLabel("Please Click on Rebet button");
			return;
		}


		// int.Parse means _betPos must be a numeric string.
		if(checkMaxBetForStraightBets(getnos(_betType,int.Parse(_betPos)),betAmt)) 
		{
			ShowTweenLabel("Max straight bet is " + STRAIGHTMAX );
		} else
		{
		winLabel.text = string.Empty;
		if (results.isAnim)
		{
			results.ClearBet();
			AppendPrevResult();
		}
		
		if (checkValidness( _betType, _betPos, _minBet, _maxBet, betAmt)) 
		{
			// First chip after a spin: if dBalance covers the previous stake, those bets are kept,
			// charged again and marked as a rebet; otherwise checkNclearReBet has cleared them and
			// the chip starts a fresh table.
			if (!bIsnewBet) {
				if (checkNclearReBet()) {
					totalBet = prevBetTotal;
					prevBetTotal = 0;					
					dBalance = dBalance - totalBet;
					bIsnewBet = true;
					bIsRebetNSpinOn = false;
					bIsRebet = true;
				}else {
					prevBetTotal = 0;
					bIsnewBet = true;
					bIsRebetNSpinOn = false;
				}	
			} 
				
				// Amt is capped at the position maximum, then at the balance when the position
				// total plus balance exceeds minBet. Example: balance 7, chip 10, minBet 5 and
				// nothing on the position gives Amt 7.
				double Amt = betAmt;
				if (Amt > _maxBet) 
				{
					Amt = _maxBet;
					ShowTweenLabel("Max Bet Limit Reached!");
				}
			
			if (Amt > dBalance)
				if(getBetAmtOnPos(_betType,_betPos) + dBalance > _minBet){
					Amt = dBalance;
				}else
				{
					ShowTweenLabel("Insufficient balance to play");
					return;
				}
			
			// A false return means no entry exists for this position, so a new chip is created; a
			// merge or a rejection both return true and end here.
			if (!CheckForOverrideBet(_betPos, _betType, Amt, _maxBet)) {
				if ((totalBet + Amt) > maxTotalBetLimit)
				{
					ShowTweenLabel("Will Reach Max Total Bet Limit With This Chip, So Please Choose Another Chip");
					return;
				}
				
				
				totalBet += Amt;
				if (totalBet > maxTotalBetLimit) {
					Amt = maxTotalBetLimit - (totalBet - Amt);
					totalBet = maxTotalBetLimit;
					bIsTableMaxBetLimit = true;
					ShowTweenLabel("Max Bet Limit Reached!");
				}
				
				GetComponent<AudioSource>().clip = clipSound;
				GetComponent<AudioSource>().Play();
				totalBetLabel.text = "" + totalBet.ToString();
				dBalance -= Amt;
				
			// Each covered number is credited its share of Amt for the STRAIGHTMAX check.
			int[] betNos = getnos(_betType,int.Parse(_betPos));
			updateBetamounts (betNos, Amt);

				balanceLabel.text = "" + string.Format("{0:00.00}", (dBalance + fractdBalance) );
				
				
				
				// The chip is parented under the BetRegion object at the collider's centre and
				// labelled with Amt; its betInfo is added at the same index as the bet object
				// below.
				Transform chipsPlaced = Transform.Instantiate(ChipObj);
				chipsPlaced.SetParent(GameObject.Find("BetRegion").transform);
				chipsPlaced.localScale = new Vector3(1.5f, 1.5f, 1.5f);
				chipsPlaced.position = _betCollider.bounds.center;
				chipsPlaced.localEulerAngles = new Vector3(0, 0, 0);
				
				Text chipText = chipsPlaced.GetComponentInChildren<Text>( );
				chipText.text = Amt.ToString();
				
				allBetsInfo.Add( new betInfo( chipsPlaced, _betCollider, _maxBet ) );
				
				// The bet object carries type, position string, amount and the position maximum;
				// isAnyBetReachedMaxBet reads the maximum back.
				SFSObject sfsBetObject = new SFSObject( );
				sfsBetObject.PutInt(betType, _betType);
				sfsBetObject.PutUtfString(betPosition, _betPos);
				sfsBetObject.PutDouble(betAmount, Amt);
				sfsBetObject.PutInt(maxbetlimit, _maxBet);
				
				allBets.AddSFSObject(sfsBetObject);
				if (!clearButton.active) {
					clearButton.SetActive(true);
					doubleButton.SetActive(true);
				}
			}
		}
		}
	}

	/// <summary>
	/// Splits betamt evenly over the covered numbers and returns true if any number's total plus
	/// its share, both passed through Utils.getCustomRoundedNumber with 2, exceeds STRAIGHTMAX.
	/// Example: a split on 4 and 7 with a 100 chip adds 50 each; with 2960 already on 4, 2960 + 50
	/// - 3000 = 10 &gt; 0 returns true.
	/// </summary>
	private bool checkMaxBetForStraightBets(int[] betson, double betamt) {
		double chipSize = betson.Length;
		double eachBetamt = betamt / chipSize;
		bool isReachedMaxBet = false;
		for (int i = 0; i < betson.Length && !isReachedMaxBet; i++) {
			double amt = Utils.getCustomRoundedNumber (doublearrbets[betson [i]],2) + Utils.getCustomRoundedNumber (eachBetamt,2) - STRAIGHTMAX;
			if (amt > 0) {
				isReachedMaxBet = true;
			}
		}
		return isReachedMaxBet;
	}

	/// <summary>
	/// Adds an equal share of amt to each covered number: a 100 chip on a corner adds 25 to each of
	/// four numbers.
	/// </summary>
	private void updateBetamounts(int[] betson, double amt) {
		double chipSize = betson.Length;
		double eachBetamt = amt / chipSize;
		for (int i = 0; i < betson.Length; i++) {
			doublearrbets[betson[i]] = doublearrbets[betson[i]] + eachBetamt;	
		}
	}
	/// <summary>
	/// Checks for override bet.
	/// </summary>
	/// <returns><c>true</c>, if for override bet was checked, <c>false</c> otherwise.</returns>
	private bool CheckForOverrideBet(string _betPos, int _betType, double amt, int _maxBet) {
		// Looks for an existing entry with the same position and type. It rejects a chip that
		// would break the position maximum or the table limit; otherwise it adds the chip to
		// totalBet, dBalance, the per-number totals, the chip label and the stored amount. Returns
		// true whenever a match is found, false only when none exists. Example: 50 on the
		// position, a 100 chip and maximum 200 store 150.
		double reducedAmt = 0;
		individualMaxFlag = false;
		totalMaxFlag =false;
		double hTotalBet = totalBet;
		double holdAmount = 0;
		SFSObject betinfo = new SFSObject();
		for ( int i = 0; i < allBets.Size(); i++ )
		{	
			holdAmount = 0;
			betinfo = (SFSObject) allBets.GetSFSObject(i);		
			if ((  _betPos == betinfo.GetUtfString(betPosition) ) && (_betType == betinfo.GetInt(betType))) 
			{
				// An entry already at its maximum, or a table already at the limit, takes no more
				// chips.
				if (betinfo.GetDouble(betAmount) == _maxBet || bIsTableMaxBetLimit) 
				{
					ShowTweenLabel("Max Bet Limit Reached!");
					return true;
				}
				double TempAmt = amt;
				
				holdAmount = betinfo.GetDouble(betAmount);
				
				amt = amt + betinfo.GetDouble(betAmount);
				
				if ((TempAmt + hTotalBet) > maxTotalBetLimit) {
					ShowTweenLabel("Will Reach Total Max Bet Limit With This Chip, So Try With Another Chip!");
					return true;
				} else if (amt > maxTotalBetLimit) {
					ShowTweenLabel("Will Reach Max Bet Limit With This Chip, So Try With Another Chip!");
					return true; 
				}else if (amt > _maxBet) {
					ShowTweenLabel("Will Reach Max Bet Limit With This Chip, So Try With Another Chip!");
					return true;				
				}
				
				hTotalBet = hTotalBet + TempAmt;
				
				// If the table total would pass the limit, the entry is set from _maxBet -
				// totalBet plus what it held, totalBet is pinned to the limit and only reducedAmt
				// is charged.
				if (hTotalBet > maxTotalBetLimit) {
					if (!individualMaxFlag) {
						reducedAmt = _maxBet - totalBet;
						amt = reducedAmt + holdAmount; 
					}
					ShowTweenLabel(
						"amt" + amt +
						"TempAmt" + TempAmt +
						"totalBet" + totalBet +
						"holdAmount" + holdAmount
					);
					
					totalBet = maxTotalBetLimit;
					bIsTableMaxBetLimit = true;
					totalMaxFlag = true;
				} else {
					totalBet = hTotalBet;	
				}
				
				if (individualMaxFlag) {
					dBalance -= TempAmt;
				int[] betNos = getnos(_betType,int.Parse(_betPos));
				updateBetamounts (betNos, TempAmt);
				} else if (totalMaxFlag) {
					dBalance -=  reducedAmt;
				int[] betNos = getnos(_betType,int.Parse(_betPos));
				updateBetamounts (betNos, reducedAmt);
				}else {
					dBalance -= TempAmt;
				int[] betNos = getnos(_betType,int.Parse(_betPos));
				updateBetamounts (betNos, TempAmt);
				}
				balanceLabel.text = "" + string.Format("{0:00.00}", (dBalance + fractdBalance) );
				totalBetLabel.text = "" + totalBet.ToString();
				
				// allBetsInfo[i] is the chip for allBets[i], relying on the two lists sharing
				// indices.
				Transform chipsPlaced = allBetsInfo[i].chipsPlaced;
	
				
				Text chipText = chipsPlaced.GetComponentInChildren<Text>( );
				
				chipText.text = amt.ToString();
				
				allBets.GetSFSObject(i).PutDouble(betAmount, amt);
				
				GetComponent<AudioSource>().clip = clipSound;
				GetComponent<AudioSource>().Play();
				
				return true;
			}
		}
		return false;
	}
	
	/// <summary>
	/// Handles server extension responses by command name; other commands are ignored.
	/// </summary>
	protected override void OnGameMoveResponse(BaseEvent evt) 
	{
		String cmd = (String) evt.Params["cmd"];
		ISFSObject evtParams = (SFSObject) evt.Params["params"];
		
		switch (cmd) {
		

		case "MR":		
			// Only this scene and the instance recorded in HashId handle the result.
			if(Application.loadedLevelName == loadLevelLabel && GetHashCode ()== HashId)
			{ 
				// Starts the spin, sets where wheel and ball stop, keeps the win amount and new
				// balance for CheckIfWheelHasStop, records the hand id and realigns the clock.
				StartWheelRotation();
				
				string r1Pos = string.Empty;
				try{
					r1Pos = evtParams.GetUtfString("wheelresult");
				}catch(Exception){
					checkNetWork1();
				}
				
				try{
					DestFinalWheelPosition(r1Pos,string.Empty,string.Empty);
				}catch(Exception){
										
					checkNetWork1();
				}
				r1Pos = string.Empty;
				winAmt = evtParams.GetUtfString("winamount");
				mrflag =true;
				refreshatend = false;
				arrivedBalance = double.Parse (evtParams.GetUtfString("realchips"));
				
				try{
					string temp = evtParams.GetUtfString("handid").Trim();

					// A hand id of 0 produces no history row later; any other id already in
					// handslist is treated as a lost connection and triggers the reload.
					if(temp != "0"){
						
						m_sHandID = temp;
						if(handslist.Contains(m_sHandID.Trim()))
						{
							ShowTweenLabel("Network Disconnected");
							checkNetWork1();
						}else
						{
							handslist.AddFirst (m_sHandID.Trim());
						}

					}else
					{
						m_sHandID = "0";
					}
				}catch(Exception){}
				
				// Realigns the local clock to second 30 at the moment the result arrives.
				setCorrection(30);
				sendSpin = true;
				
			}
			clr= false;
			break;

		// At 30 after a result, or after 30 before the wheel stops, the new balance is held in
		// tempDBalance for CheckIfWheelHasStop. Before 24, or after 30 once the wheel has stopped,
		// refreshAmount is added to refreshAmt and the first message starts the blinking button.
		// From 24 to 29 the message is ignored.
		case "refreshChips":
			if(Application.loadedLevelName == loadLevelLabel)
			{
				if(tot == 30)
				{
					if(mrflag)
					{
						tempDBalance = evtParams.GetDouble("realchips");
						isRefreshChips = true;
					}
				}else if(tot < 24){
					isRefreshChips = true;
					
					if(!isRefreshTaken)
					{
						try{
							refreshAmt = evtParams.GetDouble("refreshAmount");
							strtBlinkRefresh();
							isRefreshTaken = true;
						}catch(Exception){
						}
					}else
					{
						double refAmt = evtParams.GetDouble("refreshAmount");
						
					refreshAmt = refreshAmt + refAmt;
					}
				}else if ( tot > 30 )
				{
					if(refreshatend)
					{
						isRefreshChips = true;
							if(!isRefreshTaken)
							{
								try{
									refreshAmt = evtParams.GetDouble("refreshAmount");
									strtBlinkRefresh();
									isRefreshTaken = true;
								}catch(Exception){
								}
							}else
							{
								double refAmt = evtParams.GetDouble("refreshAmount");
								
								refreshAmt = refreshAmt + refAmt;
							}
					}else if (mrflag){
						tempDBalance = evtParams.GetDouble("realchips");
						isRefreshChips = true;
					}
				}
			}
			break;
		}
		
	}

	/// <summary>
	/// Sends the whole allBets array as "MDOS" in an "MD" request to the last joined room, lowering
	/// sendFlag so FixedUpdate does not send again.
	/// </summary>
	public override void SendBetDetails() 
	{
		sendFlag = false;
		emptyflag = false;
		
		SFSObject betDetails = new SFSObject();
		betDetails.PutSFSArray("MDOS", allBets);
		sfxServer.Send( new ExtensionRequest( "MD", betDetails, sfxServer.LastJoinedRoom ) );
		
	}
	
	/// <summary>
	/// Same request with an empty array, sent when there is nothing to stake.
	/// </summary>
	public void SendEmptyBetDetails() 
	{
		sendFlag = false;
		emptyflag = true;
		
		SFSObject betDetails = new SFSObject();
		betDetails.PutSFSArray("MDOS", new SFSArray());
		
		
		sfxServer.Send( new ExtensionRequest( "MD", betDetails, sfxServer.LastJoinedRoom ) );
		
	}
	/// <summary>
	/// Parses the result number and passes it to the inner wheel and the ball; m_sBallPos keeps the
	/// string for the history row.
	/// </summary>
	public void DestFinalWheelPosition(string r1Pos, string r2Pos= "", string r3Pos="")
	{	
		nInnerWheel = int.Parse(r1Pos);
		
		innerWheel.SetResult(int.Parse(r1Pos));
		ballManager.SetPosition(int.Parse(r1Pos));
		
		m_sBallPos = r1Pos;
		r1Pos = string.Empty;

	}
	List<string> pr = new List<string>();
	LinkedList<string> handslist = new LinkedList<string>();
	/// <summary>
	/// Adds the last result from results.previewsResult and rewrites the label with up to six
	/// entries, newest first: for results a to g it shows g f e d c b.
	/// </summary>
	void AppendPrevResult()
	{
		if(!clr)
		{pr.Add(results.previewsResult);
		previousResultsLabel.text = string.Empty;
		for (int i=0; i<pr.Count;i++)
		{
			if(i <6)
				previousResultsLabel.text +=  pr[(pr.Count-1)-i];
		}
		hid.text=string.Empty;
		winLabel.text=string.Empty;
		clr=true;
		}
		
	}

	/// <summary>
	/// Starts the spin: looping spin sound, ball back at its start pose, wheel and ball set moving,
	/// and clear, double and rebet hidden. prevBetTotal keeps this spin's stake for a rebet, and
	/// bIsnewBet false marks allBets as belonging to a finished spin.
	/// </summary>
	public override void StartWheelRotation() 
	{
		sendSpin = false;
		GetComponent<Roulette12TimerCloseCam>().m_bGetBallPos = false;
		Roulette12TimerBaseRotation.m_bkeepRotating = false;
		ZoomPositions();
		GetComponent<AudioSource>().clip = SpinSound;
		GetComponent<AudioSource>().Play();
		GetComponent<AudioSource>().loop = true;
		
		ballPosition.position = baseBallPosition;
		ballPosition.rotation = Quaternion.identity;
		
		bIsWheelRotating = true;
		isWheelRotating = true;
		ballManager.OnBallAddVelocity();
		baseWheel.StartRotating();
		
		prevBetTotal = totalBet;
		
		clearButton.SetActive(false);
		doubleButton.SetActive(false);
		rebetButton.SetActive(false);
		
		bIsnewBet = false;
	}
	
	/// <summary>
	/// Selects chip value 2. The previously chosen chip (lastBetChip is 1-based, 0 meaning none)
	/// gets normal scale and becomes clickable again, and the new one is enlarged and made
	/// unclickable; this chip uses index 0.
	/// </summary>
	public void AddChip2()
	{
		
		betAmt = 2;
		if (lastBetChip != 0) 
		{
			betChips[lastBetChip-1].GetComponent<Button>().interactable = true;
			
			GameObject tempChip1 = GameObject.Find(betChips[lastBetChip-1].name);
			
			tempChip1.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
			
			lastBetChip = 1;
			
			
			GameObject tempChip2 = GameObject.Find(betChips[lastBetChip-1].name);
			
			tempChip2.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
			betChips[lastBetChip-1].GetComponent<Button>().interactable = false;
		} 
		else
		{
			
			lastBetChip = 1;
			
			GameObject tempChip2 = GameObject.Find(betChips[lastBetChip-1].name);
			
			tempChip2.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
			betChips[lastBetChip-1].GetComponent<Button>().interactable = false;
		}	
	}
	
	/// <summary>
	/// Chip value 5 at index 1, same flow as AddChip2.
	/// </summary>
	public void AddChip5() {
		
		betAmt = 5;
		if (lastBetChip != 0) {
			betChips[lastBetChip-1].GetComponent<Button>().interactable = true;
			
			GameObject tempChip1 = GameObject.Find(betChips[lastBetChip-1].name);
			
			tempChip1.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
			
			lastBetChip = 2;
			
			
			GameObject tempChip2 = GameObject.Find(betChips[lastBetChip-1].name);
			
			tempChip2.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
			betChips[lastBetChip-1].GetComponent<Button>().interactable = false;
		} else {
			
			lastBetChip = 2;
			
			GameObject tempChip2 = GameObject.Find(betChips[lastBetChip-1].name);
			
			tempChip2.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
			betChips[lastBetChip-1].GetComponent<Button>().interactable = false;
		}
	}
	
	/// <summary>
	/// Chip value 10 at index 2, same flow as AddChip2.
	/// </summary>
	public void AddChip10() {
		
		betAmt = 10;
		if (lastBetChip != 0) {
			betChips[lastBetChip-1].GetComponent<Button>().interactable = true;
			
			GameObject tempChip1 = GameObject.Find(betChips[lastBetChip-1].name);
			
			tempChip1.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
			
			lastBetChip = 3;
			
			
			GameObject tempChip2 = GameObject.Find(betChips[lastBetChip-1].name);
			
			tempChip2.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
			betChips[lastBetChip-1].GetComponent<Button>().interactable = false;
		} else {
			
			lastBetChip = 3;
			
			GameObject tempChip2 = GameObject.Find(betChips[lastBetChip-1].name);
			
			tempChip2.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
			betChips[lastBetChip-1].GetComponent<Button>().interactable = false;
		}
	}
	
	/// <summary>
	/// Chip value 50 at index 3, same flow as AddChip2.
	/// </summary>
	public void AddChip50() {
		
		betAmt = 50;
		if (lastBetChip != 0) {
			betChips[lastBetChip-1].GetComponent<Button>().interactable = true;
			
			GameObject tempChip1 = GameObject.Find(betChips[lastBetChip-1].name);
			
			tempChip1.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
			
			lastBetChip = 4;
			
			
			GameObject tempChip2 = GameObject.Find(betChips[lastBetChip-1].name);
			
			tempChip2.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
			betChips[lastBetChip-1].GetComponent<Button>().interactable = false;
		} else {
			
			lastBetChip = 4;
			
			GameObject tempChip2 = GameObject.Find(betChips[lastBetChip-1].name);
			
			tempChip2.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
			betChips[lastBetChip-1].GetComponent<Button>().interactable = false;
		}
	}
	
	/// <summary>
	/// Chip value 100 at index 4, same flow as AddChip2.
	/// </summary>
	public void AddChip100() {
		
		betAmt = 100;
		if (lastBetChip != 0) {
			betChips[lastBetChip-1].GetComponent<Button>().interactable = true;
			
			GameObject tempChip1 = GameObject.Find(betChips[lastBetChip-1].name);
			
			tempChip1.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
			
			lastBetChip = 5;
			
			
			GameObject tempChip2 = GameObject.Find(betChips[lastBetChip-1].name);
			
			tempChip2.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
			betChips[lastBetChip-1].GetComponent<Button>().interactable = false;
		} else {
			
			lastBetChip = 5;
			
			GameObject tempChip2 = GameObject.Find(betChips[lastBetChip-1].name);
			
			tempChip2.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
			betChips[lastBetChip-1].GetComponent<Button>().interactable = false;
		}
	}
	
	/// <summary>
	/// Chip value 500 at index 5, same flow as AddChip2.
	/// </summary>
	public void AddChip500() {
		
		betAmt = 500;
		if (lastBetChip != 0) {
			betChips[lastBetChip-1].GetComponent<Button>().interactable = true;
			
			GameObject tempChip1 = GameObject.Find(betChips[lastBetChip-1].name);
			
			tempChip1.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
			
			lastBetChip = 6;
			
			
			GameObject tempChip2 = GameObject.Find(betChips[lastBetChip-1].name);
			
			tempChip2.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
			betChips[lastBetChip-1].GetComponent<Button>().interactable = false;
		} else {
			
			lastBetChip = 6;
			
			GameObject tempChip2 = GameObject.Find(betChips[lastBetChip-1].name);
			
			tempChip2.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
			betChips[lastBetChip-1].GetComponent<Button>().interactable = false;
		}
	}
	
	/// <summary>
	/// Chip value 1000 at index 6, same flow as AddChip2.
	/// </summary>
	public void AddChip1k() {
		
		betAmt = 1000;
		if (lastBetChip != 0) {
			betChips[lastBetChip-1].GetComponent<Button>().interactable = true;
			
			GameObject tempChip1 = GameObject.Find(betChips[lastBetChip-1].name);
			
			tempChip1.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
			
			lastBetChip = 7;
			
			
			GameObject tempChip2 = GameObject.Find(betChips[lastBetChip-1].name);
			
			tempChip2.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
			betChips[lastBetChip-1].GetComponent<Button>().interactable = false;
		} else {
			
			lastBetChip = 7;
			
			GameObject tempChip2 = GameObject.Find(betChips[lastBetChip-1].name);
			
			tempChip2.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
			betChips[lastBetChip-1].GetComponent<Button>().interactable = false;
		}
	}
	
	/// <summary>
	/// Chip value 3000 at index 7, same flow as AddChip2.
	/// </summary>
	public void AddChip3k() {
		
		betAmt = 3000;
		if (lastBetChip != 0) {
			betChips[lastBetChip-1].GetComponent<Button>().interactable = true;
			
			GameObject tempChip1 = GameObject.Find(betChips[lastBetChip-1].name);
			
			tempChip1.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
			
			lastBetChip = 8;
			
			
			GameObject tempChip2 = GameObject.Find(betChips[lastBetChip-1].name);
			
			tempChip2.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
			betChips[lastBetChip-1].GetComponent<Button>().interactable = false;
		} else {
			
			lastBetChip = 8;
			
			GameObject tempChip2 = GameObject.Find(betChips[lastBetChip-1].name);
			
			tempChip2.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
			betChips[lastBetChip-1].GetComponent<Button>().interactable = false;
		}
	}
	
	//Clear all the bets in the table, 0's out the totalBet amount, and sets the Text back to an empty string
	protected override void ClearAllBetOnTable()
	{
		// Removes entries from the end until the array is empty.
		int j = allBets.Size() - 1;
		while(allBets.Size() != 0) 
		{
			allBets.RemoveElementAt(j);
			j = allBets.Size() - 1;
		}

		// Destroys every chip and re-enables its collider so the position can take bets again.
		foreach ( betInfo betInfo in allBetsInfo ) 
		{
				Destroy(betInfo.chipsPlaced.gameObject);
				betInfo.betCollider.enabled = true;
		}
		allBetsInfo.Clear();
		// The stake returns to dBalance only while bIsnewBet is true; after a spin the balance
		// comes from the server in CheckIfWheelHasStop instead.
		if (bIsnewBet) {
			dBalance +=  totalBet;
			balanceLabel.text = "" + string.Format("{0:00.00}", (dBalance + fractdBalance) );
		}
		
		// prevBetTotal keeps the cleared total, which checkNclearReBet compares with the balance.
		prevBetTotal = totalBet;
		
		totalBet = 0;
		bIsTableMaxBetLimit = false;
		
		totalBetLabel.text = "";
		paidAmt.text = "";
		winLabel.text = "";
		
		results.ClearBet();
		
		bIsRebetNSpinOn = false;
		clearButton.SetActive(false);
		doubleButton.SetActive(false);
		bIsnewBet = true;
		bIsInitbet = true;//it enables send initial spin
		
		bIsRebet = false;
		
		rebetButton.SetActive(false);
		
		// The per-number totals are zeroed along with the table.
		initmaxbets();
		
	}

	/// <summary>
	/// Finishes the round; with target 0 the test holds on each call. It moves the close camera,
	/// rounds the win to two places, adds a history row unless the hand id is 0, and applies the
	/// server balance. It then hides the chips while keeping allBets for a rebet, and sets
	/// refreshatend.
	/// </summary>
	public override void CheckIfWheelHasStop()
	{	
		numWheelStopMoving++;
		int target =0;
		
		
		// checking if all the wheels stopped.
		if(numWheelStopMoving >= target)
		{
			if(bIsSpRoulette12)
			{
				GetComponent<Roulette12TimerCloseCam>().SetCamPosition();
			}
			
			numWheelStopMoving = 0;

			double hu = double.Parse (winAmt);

			// Example: a win of 7.456 becomes 7.46.
			winAmt = Math.Round(hu,2)+ string.Empty;
			m_sWon = winAmt;
			if(!m_sHandID.Equals("0"))
			{
				winLabel.text = "" + winAmt;
				hid.text= "" + m_sHandID; 
				HistoryContent();
			}
			else 
			{
				winLabel.text = "";
				hid.text="-----";
			}

			// A refresh held during the spin replaces the result balance; either value is split
			// into whole and fractional parts.
			if(!isRefreshChips) {
				double_dBalance = arrivedBalance;
				dBalance = (int)double_dBalance;
				fractdBalance = double_dBalance - dBalance;
				
			} else {
				double_dBalance = tempDBalance;
				dBalance = (int)double_dBalance;
				fractdBalance = double_dBalance - dBalance;
				tempDBalance =0;
				isRefreshChips = false;
			}

			
			balanceLabel.text = "" + string.Format("{0:00.00}", (dBalance + fractdBalance) );
			
			// Chips are hidden, not destroyed, so Rebet can show them again.
			if (allBetsInfo != null) {
				foreach (betInfo betInfo in allBetsInfo)
				{
					betInfo.chipsPlaced.gameObject.SetActive(false);
				}
				
				totalBetLabel.text = "";
				
			}
			
			bIsWheelRotating = false;
			isWheelRotating = false;
			mrflag = false;
			
			refreshatend= true;
			winAmt=string.Empty;
		}
	}
/// <summary>
/// Shows a message in the alert box that hides itself after two seconds.
/// </summary>
public void ShowTweenLabel(string label) 
{
		showAlertBox(label, 1);
}


/// <summary>
/// Same visible result as ShowTweenLabel, setting the alert box directly.
/// </summary>
public void ShowTweenLabel1(string label) 
{
	alert.text="Alert !";
	AlertBox.SetActive(true);
	AlertLabel.GetComponent<Text>().text = label;
		StartCoroutine(HideAlert());


}
/// <summary>
/// Removes the first bet matching type and position. Normally its amount goes back to dBalance.
/// While a rebet is pending, removing one bet accepts the rest: if bIsnewBet is false the remaining
/// total is charged and the rebet marked, so the other previous bets become this round's stake.
/// </summary>
public void RemoveBet(int _betType, string _betPos) 
{
	SFSObject betInfo = new SFSObject( );
	
	int indexToDelete = 0;
	bool betFound = false;
	for ( int i = 0; i < allBets.Size(); i++ )
	{	
		betInfo = (SFSObject) allBets.GetSFSObject( i );		
		
		if ( betInfo.GetInt( betType ) == _betType && betInfo.GetUtfString( betPosition ) == _betPos )
		{		
			if(!bIsRebetNSpinOn)
			{
				double betAmt = betInfo.GetDouble( betAmount );
				int[] betNos = getnos(_betType,int.Parse(_betPos));
				// The per-number totals lose the same share that was added.
				clearBetamountsArray(betNos,betAmt);
				totalBet -= betAmt;
				totalBetLabel.text = "" + totalBet;
				dBalance += betAmt;
				balanceLabel.text = "" + string.Format("{0:00.00}", (dBalance + fractdBalance) );
			} else // after rebet
			{
				double betAmt = betInfo.GetDouble(betAmount);
				int[] betNos = getnos(_betType,int.Parse(_betPos));
				clearBetamountsArray(betNos,betAmt);
				totalBet -= betAmt;
				if(!bIsnewBet)
				{
					prevBetTotal = 0;					
					dBalance = dBalance - totalBet;
					bIsnewBet = true;
					bIsRebetNSpinOn = false;
					bIsRebet = true;
					rebetButton.SetActive(false);
				} 
				totalBetLabel.text = "" + totalBet;
				prevBetTotal = totalBet;
				
			}
			balanceLabel.text = "" + string.Format("{0:00.00}", (dBalance + fractdBalance) );
			
			Destroy(allBetsInfo[i].chipsPlaced.gameObject);
			
			indexToDelete = i;
			betFound=true;
			break;
		}
	}
	
	// Both lists drop the same index, keeping them aligned; the table limit flag is lifted since
	// the total fell.
	if (betFound) {
		allBets.RemoveElementAt(indexToDelete);
		allBetsInfo.RemoveAt(indexToDelete);
		if (bIsTableMaxBetLimit) {
			bIsTableMaxBetLimit = false;
		}
	}
				try{
					// With no bets left there is nothing to clear or double.
					if (allBets.Size() == 0 || allBets == null) {
						clearButton.SetActive(false);
						doubleButton.SetActive(false);
					}
				}catch(Exception){}
}

/// <summary>
/// Clears the table only while betting is open and no spin or refresh is pending; otherwise shows
/// why.
/// </summary>
public void ClearAllBet() 
{
	if(isWheelRotating){
		ShowTweenLabel("Please wait");
		return;
	}
	
	if (isRefreshChips) {
		ShowTweenLabel("Accept Refresh Amount");
		return;
	}

	if (!bIsWheelRotating && BetAcceptFlag)
	{
		initmaxbets();

		AppendPrevResult();
		
		ClearAllBetOnTable();
	}else if(!BetAcceptFlag)
	{
		ShowTweenLabel("No More Play Please");
		
	}
		
}

/// <summary>
/// Clears the table through a coroutine that first waits zero seconds.
/// </summary>
private void AnimateChipClear() 
{
	StartCoroutine("WaitAndClear");
}

private void RestorePreviousResults() 
{
	previousResultsLabel.text = "";
}

private IEnumerator WaitAndClear() 
{
	yield return new WaitForSeconds(0.0f);
	ClearAllBetOnTable();
}

//Rebet: Rebets last amounts, and shows them.
public void Rebet() 
{
	
	// Rebet requires open betting and no pending refresh.
	if(!BetAcceptFlag)
	{
		ShowTweenLabel("No More Play Please");
		return;
	}

	if (isRefreshChips) {
		ShowTweenLabel("Accept Refresh Amount");
		
		return;
	}


	if (!bIsWheelRotating) 
	{		
				// totalBet still holds the previous stake, since CheckIfWheelHasStop only emptied
				// its label. It is charged again, the hidden chips reappear and bIsRebet makes
				// FixedUpdate send them; without enough balance the table is cleared instead.
				if ((dBalance - totalBet) >= 0) 
				{
					dBalance -= totalBet;
					balanceLabel.text = "" + string.Format("{0:00.00}", (dBalance + fractdBalance) );
					
					
					bIsnewBet = true;
					
					bIsInitbet = false;
					
					AppendPrevResult();
					results.ClearBet();
					
					bIsRebetNSpinOn = false;
					
					rebetButton.SetActive(false);
					
					clearButton.SetActive(true);
					doubleButton.SetActive(true);
					
					foreach (betInfo betInfo in allBetsInfo) 
					{
						betInfo.chipsPlaced.gameObject.SetActive(true);
					}
					totalBetLabel.text = "" + prevBetTotal;
					bIsRebet = true;
					
					winLabel.text = "";
					
				}
				else 
				{
					ShowTweenLabel("Insufficient Balance");
					rebetButton.SetActive(false);
					ClearAllBet();
					return;
				}
	}
}

/// <summary>
/// True when doubling any entry would exceed its stored maxbetlimit: 60 with a limit of 100 gives
/// 120 &gt; 100.
/// </summary>
public bool isAnyBetReachedMaxBet() {
	bool isReached = false;
	SFSObject betinfo;
	for ( int i = 0; i < allBets.Size() && !isReached; i++ )
	{
		betinfo  = (SFSObject) allBets.GetSFSObject(i);
		double betAmt = betinfo.GetDouble(betAmount);
		double maxbet = betinfo.GetInt(maxbetlimit);
		
		if  (betAmt + betAmt > maxbet) {
			isReached = true;
		}
	}
	return isReached;
}

/// <summary>
/// Returns false as soon as doubling some number's total would exceed STRAIGHTMAX, true when every
/// number can double.
/// </summary>
private bool canDoubleStraightBets() {
	bool isReached = true;
	for ( int i = 0; i < doublearrbets.Length && isReached; i++ )
	{
		if ((doublearrbets[i] + doublearrbets[i]) > STRAIGHTMAX) {
			isReached = false;
		} 
	}
	return isReached;	
}

/// <summary>
/// Doubles every bet after the checks. When the previous spin's bets are reused (bIsnewBet false),
/// their total is charged first, so the balance test needs twice totalBet. Example: 40 on the table
/// and 50 in balance passes for new bets but fails for reused ones.
/// </summary>
public void DoubleBet() {
	if(isWheelRotating){
		ShowTweenLabel("Please wait");
		return;
	}
	
	if(!BetAcceptFlag)
	{
		ShowTweenLabel("No More Play Please");
		return;
	}

	
	if (isRefreshChips) {
		ShowTweenLabel("Accept Refresh Amount");
		
		return;
	}
	if (isAnyBetReachedMaxBet()) {
		ShowTweenLabel("Some Bets Will Reach MaxBet Limit, While Doing Double");
		return;
	}

	if(!canDoubleStraightBets()){
		ShowTweenLabel("Max Straight Bet Reached ");
		return;
	}
	if ((bIsnewBet ? totalBet : totalBet + totalBet) > dBalance) {
		ShowTweenLabel("Insufficient Balance!");
		return;
	}
	if (!bIsWheelRotating && (dBalance - totalBet) >= 0 && BetAcceptFlag) 
	{
		if ((dBalance - totalBet) >= 0 && !bIsnewBet)
		{
			dBalance -= totalBet;
			bIsRebet = true;
		}
		
		bIsnewBet = true;
		
		results.ClearBet();
		AppendPrevResult();
		
		bIsRebetNSpinOn = false;
		
		SFSObject sfso = new SFSObject( );
		
		for (int i = 0; i < allBets.Size( ); i++) 
		{	
			sfso = (SFSObject) allBets.GetSFSObject(i);
			
			double amt = sfso.GetDouble(betAmount);
			// The loop stops once the table limit is reached, leaving later entries as they are.
			if (totalBet >= maxTotalBetLimit) {
				return;
			}
			if ((amt) == allBetsInfo[i].maxBet) 
			{
				ShowTweenLabel("Max Bet Limit Reached!");
			} 
			else 
			{
				double doubx =amt;
				// An entry that would reach its maximum is topped up to it instead: 60 with
				// maximum 100 adds 40 and becomes 100.
				if ((amt + amt) >= allBetsInfo[i].maxBet)
				{
					doubx = allBetsInfo[i].maxBet - amt;
					totalBet += doubx;
					amt = allBetsInfo[i].maxBet;
					dBalance -= doubx;
					// The loop stops if the balance goes negative.
					if(dBalance < 0)
					{
						return;
					}
						balanceLabel.text = "" + string.Format("{0:00.00}", (dBalance + fractdBalance) );
				} 
				else
				{
					totalBet += amt;
					dBalance -= amt;
					if(dBalance < 0)
					{
						return;
					}
					balanceLabel.text = "" + string.Format("{0:00.00}", (dBalance + fractdBalance) );
					
					amt = amt + amt;
				}
				if (totalBet > maxTotalBetLimit) {
					amt = maxTotalBetLimit - (totalBet - amt);
					totalBet = maxTotalBetLimit;
					bIsTableMaxBetLimit = true;
				}
				totalBetLabel.text = "" + totalBet.ToString();
				
				Text chipText = allBetsInfo[i].chipsPlaced.GetComponentInChildren<Text>();
				chipText.text = amt.ToString();
				
				allBets.GetSFSObject(i).PutDouble(betAmount, amt);
			}
		}
		// The per-number totals are doubled after the entries.
		doubleStriaghtBets();
	} 
	else if(!BetAcceptFlag)
	{
		ShowTweenLabel("No More Play Please");
		
	}
}

/// <summary>
/// Doubles every per-number total.
/// </summary>
private void doubleStriaghtBets() {
	for (int i = 0; i < doublearrbets.Length; i++) {
		doublearrbets[i] = (doublearrbets[i]) * 2;
	}
}

/// <summary>
/// Accepts the pending refresh amount.
/// </summary>
public void RefreshChips() {
	stopBlinkRefresh();


}
/// <summary>
/// Shows the refresh button and starts its blinking coroutine by name, so StopCoroutine with the
/// same name can end it.
/// </summary>
void strtBlinkRefresh(){
	RefreshButton.SetActive(true);
	StartCoroutine ("blinkButton");
}
/// <summary>
/// Stops blinking, hides the button, adds refreshAmt to the balance and resplits it. Example:
/// dBalance 100, fractdBalance 0.5 and refreshAmt 20.25 give 120.75, split into 120 and 0.75.
/// </summary>
void stopBlinkRefresh(){
	StopCoroutine("blinkButton");
	isRefreshChips = false;
	RefreshButton.SetActive(false);

	dBalance = dBalance + refreshAmt;
	refreshAmt =0;
	double_dBalance = dBalance + fractdBalance;
	dBalance = (int)double_dBalance;
	fractdBalance = double_dBalance - dBalance;
	balanceLabel.text = "" + string.Format("{0:00.00}", (dBalance + fractdBalance) );
	isRefreshTaken = false;
}
/// <summary>
/// Alternates the two refresh sprites every 0.4 seconds; if the clock is between 24 and 29 it
/// accepts the refresh itself.
/// </summary>
IEnumerator blinkButton() {
	float timer =0;
	timer += Time.deltaTime;
	while (timer > 0) {
		RefreshButton.GetComponent<Image>().sprite = bingoAtlas.GetSpriteOfName("refresh");
		yield return new WaitForSeconds(0.4f);
		RefreshButton.GetComponent<Image>().sprite = bingoAtlas.GetSpriteOfName("refresh2");
		yield return new WaitForSeconds(0.4f);
		if(tot >= 24 && tot <30)
		{
			stopBlinkRefresh();
		}
	}
	
}

/// <summary>
/// Leaves the room, requests "getchips" and detaches the response handler.
/// </summary>
public void LevelSelect() 
{
	sfxServer.Send( new LeaveRoomRequest());
	sfxServer.Send ( new ExtensionRequest("getchips",new SFSObject()));
	reset();
}


  /// <summary>
  /// Detaches the response handler when this object is destroyed.
  /// </summary>
  void OnDestroy()
  {
	reset();
  }

  private void reset()
  {
	sfxServer.RemoveEventListener( SFSEvent.EXTENSION_RESPONSE, OnGameMoveResponse );
  }
  

  /// <summary>
  /// Takes a removed bet's share back from each covered number, but only where the rounded total is
  /// at least the rounded share. Example: share 25 on a total of 25 leaves 0, while a total of 10
  /// stays 10.
  /// </summary>
  private void clearBetamountsArray(int[] clearson, double betamt) {
	double chipSize = clearson.Length;
	double eachBetamt = betamt / chipSize;
	for (int i = 0; i < clearson.Length ; i++) {
		if (System.Math.Round(doublearrbets[clearson[i]]) >= Math.Round(eachBetamt)) {
			doublearrbets[clearson[i]] = doublearrbets[clearson[i]] - eachBetamt;
		}
	}
}

  /// <summary>
  /// Fills the rules window with each payout from WheelGamesPayoutDetails multiplied by 10.
  /// </summary>
  void updatePayoutsDetails()
  {
		int payoutmultiplier = 10;
		payoutforstraight.text = "" + WheelGamesPayoutDetails.getStraightBet() *payoutmultiplier;
		payoutforsplit.text = "" + WheelGamesPayoutDetails.getSplitBet() *payoutmultiplier;
		payoutforstreet.text = "" + WheelGamesPayoutDetails.getStreetBet() *payoutmultiplier;
		payoutforcorner.text = "" + WheelGamesPayoutDetails.getCarnorBet() *payoutmultiplier;
		payoutforevenodd.text = "" + WheelGamesPayoutDetails.getEvenoddBet() *payoutmultiplier;
		payoutforsix.text = "" + WheelGamesPayoutDetails.getDozenBet() *payoutmultiplier;
  }


	/// <summary>
	/// Maps a bet type and position to the numbers it covers, for the per-number totals. Types
	/// without a case, such as LINE, and unhandled positions return null; an unmatched split
	/// position returns {0, 0}.
	/// </summary>
	public int[] getnos(int bettype,int betpos){
		
		switch (bettype) {
		case OTHERBETS:{
			switch(betpos){
			// Positions 1 and 4 give the odd numbers 1 to 11; 2 and 3 give the even numbers 2 to
			// 12.
			case 1:
			case 4:
				int[] ret1 = new int[6];
				for(int i =0;i<6;i++){
					ret1[i] = 2*i+1;
				}
				return ret1;
			case 2:
			case 3:
				int[] ret2 = new int[6];
				for(int i =0;i<6;i++){
					ret2[i] = 2*(i+1);
				}
				return ret2;
			default:
				return null;
			}
		}
		case STRAIGHT:{
			int[] ret = new int[1];
			ret[0] = betpos;
			return ret;}
		case SPLIT:{
			int[] ret = new int[2];
			// Split positions are grouped by (betpos-1)/3. Example: betpos 2 is group 0 and covers
			// 4 and 7; betpos 5 is group 1 and covers 5 and 8; betpos 10 covers 1 and 2.
			switch((betpos-1)/3){
			case 0:
				ret[0] = 3*betpos-2;
				ret[1] = 3*betpos+1;
				return ret;
			case 1:
				ret[0] = 3*(betpos-3)-1;
				ret[1] = 3*(betpos-3)+2;
				return ret;
			case 2:
				ret[0] = 3*(betpos-5)-3;
				ret[1] = 3*(betpos-5);
				return ret;
			case 3:
			case 4:
			case 5:
				ret[0]=3*((betpos-10)%4)+1+(betpos-10)/4;
				ret[1]=3*((betpos-10)%4)+2+(betpos-10)/4;
				return ret;
			default:
				return ret;
			}
		}
			
		case STREET:{
			int[] ret = new int[3];
			// Street betpos 2 covers 4, 5 and 6.
			ret[0] = 3*betpos-2;
			ret[1] = 3*betpos-1;
			ret[2] = 3*betpos;
			return ret;
		}
			
		case CORNER:{
			int[] ret = new int[4]; 
			// Corner betpos 2 covers 4, 5, 7 and 8; betpos 5 uses (5+1)%4 = 2 and covers 5, 6, 8
			// and 9.
			if(betpos < 4){
				ret[0] = 3*betpos-2;
				ret[1] = 3*betpos-1;
				ret[2] = 3*betpos+1;
				ret[3] = 3*betpos+2;
				return ret;
			} else {
				ret[0] = 3*((betpos+1)%4)-1;
				ret[1] = 3*((betpos+1)%4);
				ret[2] = 3*((betpos+1)%4)+2;
				ret[3] = 3*((betpos+1)%4)+3;
				return ret;
			}
			}
			
		// Combines 0 with up to three low numbers; betpos 9 covers 0, 1, 2 and 3.
		case FIVE:{
			switch(betpos){
			case 2:
				int[] ret = new int[]{0,1};
				return ret;
			case 3:
				int[] ret1 = new int[]{0,2};
				return ret1;
			case 5:
				int[] ret2 = new int[]{3,0};
				return ret2;
			case 6:
				int[] ret3 = new int[]{0,1,2};
				return ret3;
			case 8:
				int[] ret4 = new int[]{2,0,3};
				return ret4;
			case 9:
				int[] ret5 = new int[]{0,1,2,3};
				return ret5;
			default:
				return null;
			}
			}
			
		// Dozen 1 covers 1 to 6, 2 covers 4 to 9 and 3 covers 7 to 12.
		case DOZEN:{
			switch(betpos){
			case 1:
				int[] ret5 = new int[6];
				for(int i =0;i<6;i++){
					ret5[i] = i+1;
				}
				return ret5;
			case 2:
				int[] ret6 = new int[6];
				for(int i =0;i<6;i++){
					ret6[i] = 3+(i+1);
				}
				return ret6;
			case 3:
				int[] ret7 = new int[6];
				for(int i =0;i<6;i++){
					ret7[i] = 6+(i+1);
				}
				return ret7;
			default:
				return null;
			}
		}
		// Column n covers n, n+3, n+6 and n+9, so column 1 is 1, 4, 7 and 10.
		case COLUMN:{
			switch(betpos){
			case 1:
					int[] ret5 = new int[4];
					for(int i =0;i<4;i++){
						ret5[i] = 3*(i)+1;
					}
					return ret5;
			case 2:
				int[] ret6 = new int[4];
				for(int i =0;i<4;i++){
					ret6[i] = 3*(i)+2;
				}
				return ret6;
			case 3:
				int[] ret7 = new int[4];
				for(int i =0;i<4;i++){
					ret7[i] = 3*(i)+3;
				}
				return ret7;
			default:
				return null;
			}
			}
			
		default:
			return null;
		}
	}
	
	/// <summary>
	/// Exposes the selected chip value, the table limit flag and the rotation flag to the base
	/// class.
	/// </summary>
	public override double BetAmt() {
		return betAmt;
	}
	
	public override bool BIsTableMaxBetLimit() {
		return bIsTableMaxBetLimit;
	}
	
	public override bool BIsWheelRotating() {
		return bIsWheelRotating;
	}

	public Text payoutforstraight;

	public Text payoutforsplit;

	public Text payoutforstreet;
	public Text payoutforcorner;
	public Text payoutforevenodd;
	public Text payoutforsix;

	public GameObject m_gWheelCam;

	public Transform ChipObj;
	public GameObject m_gUICam;
	public GameObject otherScript;
	private BingoAtlas bingoAtlas;

}
