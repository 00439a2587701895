/*
 * Runs a client-side roulette round on a repeating clock and keeps bets, balance and history in
 * step with the server. FixedUpdate turns NetworkManager's stopwatch and offset into the round
 * second tot: betting is open until 40, bets are sent once at 43, and after 50 a rebet is offered.
 * The server's "MR" reply spins the wheel to the result, and CheckIfWheelHasStop then posts the
 * win, the balance and a history row. allBets (sent to the server) and allBetsInfo (chips,
 * colliders) share indexes. doublearrbets spreads each bet over its numbers to cap each number at
 * STRAIGHTMAX.
 */
using UnityEngine;
using System.Collections;
using System.Threading;
using System.Collections.Generic;
using System;
using System.Linq;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Sfs2X.Core;
using Sfs2X.Entities.Data;
using Sfs2X.Requests;

public class ERGameLogicTimer : ERGameManagerTimer
{
	/// <summary>
	/// 1st Roulette Bet constants in the server
	/// </summary>
	private const int OTHERBETS = 0;
	/// <summary>
	/// These values match the betType stored in each bet object and pick the branch of getnos that
	/// expands a bet into the numbers it covers; OTHERBETS positions 1 to 6 each cover 18 numbers.
	/// </summary>
	private const int STRAIGHT = 1;
	private const int SPLIT = 2;
	private const int STREET = 3;
	private const int CORNER = 4;
	private const int FIVE = 5;
	private const int LINE = 6;
	private const int DOZEN = 7;
	private const int COLUMN = 8;

	/// <summary>
	/// Amounts
	/// </summary>
	private double double_dBalance;
	/// <summary>
	/// Integer part of the balance, with fractdBalance holding the rest; every balance label prints
	/// their sum with "{0:00.00}", so 125.75 is kept as 125 plus 0.75 and shown as "125.75". Bets
	/// are subtracted from dBalance.
	/// </summary>
	private double dBalance;
	private double fractdBalance;
	public string num="0";
	/// <summary>
	/// Win amount text from the "MR" reply; CheckIfWheelHasStop rounds it to two places for the win
	/// label and history, then empties it.
	/// </summary>
	private string winAmt="0";
	public ERBaseRotationTimer innerWheel;
	public ERBaseRotationTimer baseWheel;
	/// <summary>
	/// Round seconds as read from tot: betting runs from 0 to totalTimer (50), the red phase with
	/// betting closed starts at redZone (40), and the table's bets go to the server on the tick
	/// where tot equals 43.
	/// </summary>
	private int sendBetsSecond = 43;
	private int totalTimer = 50;
	private int redZone = 40;
	/// <summary>
	/// When true, the send at 43 carries the table's bets, or an empty list if there are none;
	/// ClearAllBetOnTable sets it, and it is cleared once a non-empty list is sent or a rebet is
	/// made.
	/// </summary>
	private bool bIsInitbet = true;
	/// <summary>
	/// Set false by StartWheelRotation, marking the chips on the table as the spun round's bets
	/// whose cost is already settled; placing, removing, doubling or rebetting sets it true again
	/// and, where needed, charges the old total first.
	/// </summary>
	private bool bIsnewBet = true;
	private bool emptyflag = true;
	private double minBetAmount = 2;
	private string loadLevelLabel = "ERouletteTimer";
	/// <summary>
	/// Amount staked on each number, index 0 to 37 with 37 shown as "00"; each bet's amount is
	/// split evenly over the numbers getnos returns, so 10 on a split of 1 and 4 adds 5 to slots 1
	/// and 4.
	/// </summary>
	double[] doublearrbets = new double[38];
	/// <summary>
	/// Cap on any single number's total in doublearrbets, checked when a chip is added and before
	/// doubling.
	/// </summary>
	private double STRAIGHTMAX=10000;
	private double OUTSTRAIGHTMAX=50000;
	/// <summary>
	/// Earlier results, newest first; AppendPrevResult prints only the first six.
	/// </summary>
	LinkedList<String> pr = new LinkedList<String>();
	/// <summary>
	/// Hand ids already received; an id seen twice is handled as a lost connection.
	/// </summary>
	LinkedList<String> handslist = new LinkedList<String> ();
	/// <summary>
	/// Gates the clock in FixedUpdate; OnApplicationFocus clears it while it recomputes tot.
	/// </summary>
	bool clockRunning = true;
	/// <summary>
	/// ERShowResults script
	/// </summary>
	private ERShowResultsTimer results;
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
	/// Balance from the "MR" reply, applied when the wheel stops unless a chip refresh is waiting.
	/// </summary>
	double arrivedBalance;

	public Transform ballPosition;
	bool individualMaxFlag = false;
	bool totalMaxFlag = false;

	public AudioClip clipSound;
	public AudioClip SpinSounds;

	/// <summary>
	/// Ball start point recorded in Start; StartWheelRotation puts the ball back here before each
	/// spin.
	/// </summary>
	protected Vector3 baseBallPosition;
	
	/// <summary>
	/// Reference to the script that manages the horse rotation speed/direction & lights around the wheel
	/// </summary>
	private ERBallSpeedManagerTimer ballManager;		// used only if this is a Spanish/American Horse Roulette game (bIsSpAmRoulette = true)

	/// <summary>
	/// to check whether the wheel has stop moving
	/// </summary>
	protected int numWheelStopMoving = 0;
	
	/// <summary>
	/// the number where the inner wheel should stop
	/// </summary>
	private int nInnerWheel;
	
	/// <summary>
	/// To decide when to rebet the bet
	/// </summary>
	private bool bIsRebet = false;
	
	/// <summary>
	/// Sets whether this is a Spanish/American Horse Roulette (true) or other Roulette game (false)
	/// </summary>
	public bool bIsSpAmRoulette;	
	
	/// <summary>
	/// Reference to the pink circle
	/// </summary>
	private GameObject pinkCircle;
	
	private Timer t;
	public Text TimerLabel;
	/// <summary>
	/// Current second of the round. It is built from whole seconds only, so equality tests against
	/// 0, 43 and 50 can match exactly.
	/// </summary>
	float tot=0f;
	bool sendSpin=false;
	/// <summary>
	/// The send flag.
	/// Used to check whether to Send the data one time only...
	/// </summary>
	bool sendFlag=false;
	/// <summary>
	/// Set when this round's bets are queued at second 43, so later ticks still at 43 don't queue
	/// them again; cleared near the round's end and on resume from a pause.
	/// </summary>
	bool sentStatusFlag = false;
	
	/// <summary>
	/// Controls the timer for the final rotation
	/// </summary>
	private bool finalRotationFlag;
	/// <summary>
	/// Set when tot equals Lucky36timervalue; the next tick only clears it and skips the send
	/// check.
	/// </summary>
	bool totInitFlag=false;

	/// <summary>
	/// Flag to check whether the bet are allowed to place
	/// </summary>
	bool betAcceptFlag;

	/// <summary>
	/// True while the spun round's chips wait on the Rebet button; new chips are refused, and
	/// opening a window hides the Rebet button instead of clear and double.
	/// </summary>
	bool bIsRebetNSpinOn = false; 
	/// <summary>
	/// True while the history or rules window is open; opening one closes the other first.
	/// </summary>
	bool isWindowopend = false;

	/// <summary>
	/// Realchips value from a "refreshChips" message that arrived around the spin; at wheel stop it
	/// is used instead of arrivedBalance.
	/// </summary>
	double tempDBalance;

	/// <summary>
	/// Set while a chip refresh waits to be accepted; history, rules, clear, rebet and double are
	/// refused until stopBlinkRefresh or the wheel stop clears it.
	/// </summary>
	public bool isRefreshChips = false;
	public GameObject RefreshButton;
	/// <summary>
	/// Sum of refreshAmount values received before acceptance; two messages of 100 and 50 give 150,
	/// added to the balance in stopBlinkRefresh.
	/// </summary>
	double refreshAmt = 0;
	/// <summary>
	/// Marks that the first refresh of this batch started the blinking button, so later messages
	/// only add to refreshAmt.
	/// </summary>
	private bool isRefreshTaken = false;

	public GameObject m_gRulesWindow;
	GameObject AlertBox;
	GameObject AlertLabel;

	public Text alert;

	/// <summary>
	/// Array holding the clickable objects to disable
	/// </summary>
	private GameObject[] m_gDisableClick;

	/// <summary>
	/// Array holding the betting regions to disable
	/// </summary>
	private GameObject[] m_gBetRegion;

	/// <summary>
	/// The Window containing all History Components
	/// </summary>
	private GameObject m_gHistory;

	/// <summary>
	/// History Component labels
	/// </summary>
	public Text m_lBallPosLabel;
	public Text m_lPlayLabel;
	public Text m_lWonLabel;
	public Text m_lNoLabel;
	public Text m_lHandIDLabel;

	/// <summary>
	/// History variable
	/// </summary>
	int flag=0;            //1 - initialization for enter (i.e. "\n")
	public string m_sBallPos;
	public string m_sWon;
	public string m_sHandID;
	int count=0;
	/// <summary>
	/// Keeps AppendPrevResult to one append per round; it is cleared when an "MR" reply arrives.
	/// </summary>
	bool clr = false;
	
	public GameObject m_gBalanceBet;
	public Transform ChipbetPos;

	/// <summary>
	/// The Delete Enable Flag
	/// </summary>
	bool isclearenable = false;
	/// <summary>
	/// True from the "MR" reply until the wheel stops; a "refreshChips" message in that span only
	/// stores realchips in tempDBalance.
	/// </summary>
	bool mrflag = false;

	public Button ButtonHistory;
	public Button ButtonRules;

	public bool isWheelRotating = false;
	public GameObject m_CUICamera;
	public Text hid;
	public Transform ChipObj;
	bool isdisable = false;

	public GameObject otherScript;

	BingoAtlas bingoAtlas;
	public Text payoutforstraight;
	public Text payoutforsplit;
	public Text payoutforstreet;
	public Text payoutforcorner;
	public Text payoutfordozen;
	public Text payoutforevenodd;
	public Text payoutforsix;

	public GameObject m_gWheelCam;
	/// <summary>
	/// The zoom script on Main Camera
	/// </summary>
	ZoomLatest m_oZoom;
	/// <summary>
	/// Set at wheel stop and cleared by "MR"; after second 50 it decides whether a "refreshChips"
	/// message shows the refresh button or only stores realchips.
	/// </summary>
	bool refreshatend =false;
	/// <summary>
	/// The main camera Object
	/// </summary>
	public GameObject m_gUICam;

	/// <summary>
	/// Game pausing,Getting idle and resuming state
	/// </summary>
	private bool paused = false;
 	/// <summary>
 	/// Set on resume from a pause; at second 0 it brings back clear and double if bets remain.
 	/// </summary>
 	private bool ispaused = false;
	private bool isfocused =false;
	/// <summary>
	/// Set when the pause came during the spin or after betting time, so the focus handler rejoins
	/// the room instead of re-syncing the clock.
	/// </summary>
	bool iswheeltime=false;
	/// <summary>
	/// Wall-clock times at pause and at refocus; their difference is the idle time in whole
	/// seconds.
	/// </summary>
	private DateTime sdt;
	private DateTime edt;
	bool sitIdleSent = false;

	/// <summary>
	/// Stopwatch seconds at pause; together with idleTime and correction it forms the value passed
	/// to setLucky36TimerValue on return.
	/// </summary>
	private int pauseElaps=0;
	private int idleTime=0;
	private int correction=0;

	/// <summary>
	/// This Hash Code uniquely identifies this game 
	/// </summary>
	static int HashId = -1;

	/// <summary>
	/// Sets the History Content
	/// </summary>
	public void HistoryContent()
	{
		// Adds one row to the five history columns. From the second row on, an extra newline goes
		// in first, so after rows X and Y the ball label reads "\nX\n\nY".
		count++;
		if (flag != 0) {
			// Enter(next line)
			m_lBallPosLabel.text += "\n";
			m_lPlayLabel.text += "\n";
			m_lWonLabel.text += "\n";
			m_lNoLabel.text += "\n";
			m_lHandIDLabel.text += "\n";
		}
			//Ball Position
			if ((double.Parse (m_sBallPos)) == 37) {
				m_lBallPosLabel.text += "\n00"; }
			else {
				m_lBallPosLabel.text += "\n"+m_sBallPos; }

			//Play
			m_lPlayLabel.text += "\n"+totalBet.ToString();

			//Won
			m_lWonLabel.text += "\n"+m_sWon;

			//No
			m_lNoLabel.text += "\n"+count.ToString();

			//Hand ID
			m_lHandIDLabel.text += "\n"+m_sHandID;
			flag = 1; 
			//Reset
			m_sBallPos = string.Empty;
			m_sWon = string.Empty;
			m_sHandID = string.Empty;
	}

	/// <summary>
	/// Shows the History UI.
	/// </summary>
	public void ShowHistory()
	{
		// A pending chip refresh blocks the window so the player accepts it first.
		if (isRefreshChips) {
			ShowTweenLabel ("Accept Refresh Amount");
			return;
		}
		
		if (isWindowopend)
		{
			HideRules();
		}		
		
		isWindowopend = true;
		m_gHistory.SetActive(true);
		// Raising the UI camera depth to 2 draws the window above the table; hiding it restores
		// depth 1.
		m_CUICamera.GetComponent<Camera>().depth = 2;
		// While a rebet waits, only the Rebet button is hidden; otherwise visible clear and double
		// buttons are hidden and isclearenable records it for the hide method.
		if (bIsRebetNSpinOn) {
			rebetButton.SetActive(false);
		}
		
		else if (clearButton.active) {
			clearButton.SetActive(false);
			doubleButton.SetActive(false);
			isclearenable = true;
		}
	}

	/// <summary>
	/// Hides the History UI.
	/// </summary>
	public void HideHistory()
	{
		m_gHistory.SetActive(false);
		
		// Mirrors ShowHistory: the Rebet button comes back in rebet state, otherwise clear and
		// double come back only if the opening hid them.
		if (bIsRebetNSpinOn) {
			rebetButton.SetActive(true);
		}
		
		else if (isclearenable) {
			clearButton.SetActive(true);
			doubleButton.SetActive(true);
			isclearenable = false;
		}
		isWindowopend = false;
		m_CUICamera.GetComponent<Camera>().depth = 1;
	}
	
	/// <summary>
	/// Same flow as ShowHistory for the rules window, with the payout texts refreshed just before
	/// it opens.
	/// </summary>
	public void ShowRules()
	{
		if (isRefreshChips) {
			ShowTweenLabel ("Accept Refresh Amount");
			return;
		}
		
		if (isWindowopend)
		{
			HideHistory();
		}	
		updatePayoutsDetails ();
		isWindowopend = true;
		m_gRulesWindow.SetActive(true);
		m_CUICamera.GetComponent<Camera>().depth = 2;
		if (bIsRebetNSpinOn) {
			rebetButton.SetActive(false);
		}
		else if (clearButton.active) {
			clearButton.SetActive(false);
			doubleButton.SetActive(false);
			isclearenable = true;
		}
	}

	/// <summary>
	/// Hides the Rules UI.
	/// </summary>
	public void HideRules()
	{
		m_gRulesWindow.SetActive(false);
		
		m_CUICamera.GetComponent<Camera>().depth = 1;
		if (bIsRebetNSpinOn) {
			rebetButton.SetActive(true);
		}
		else if (isclearenable) {
			clearButton.SetActive(true);
			doubleButton.SetActive(true);
			isclearenable = false;
		}
		isWindowopend = false;
	}
	
	/// <summary>
	/// Returns the whole-number part of the balance only; fractdBalance is not included.
	/// </summary>
	public double getDBalance(){
		return dBalance;
	}
	
	protected override void Start()
	{
		// Fullscreen at the display's current resolution; any exception from this call is ignored.
		try{
			Screen.SetResolution(Screen.currentResolution.width,Screen.currentResolution.height,true);
		}
		catch(Exception){
		}
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		results = (ERShowResultsTimer)FindObjectOfType(typeof(ERShowResultsTimer));
		bingoAtlas = otherScript.GetComponent<BingoAtlas>();
		pinkCircle = GameObject.Find("pink_circle");
		networkManager = GameObject.FindGameObjectWithTag("NetworkManager").GetComponent<NetworkManager>();
		sfxServer = networkManager.SfxServer;
		// The handler stays subscribed until reset runs from OnDestroy or LevelSelect.
		sfxServer.AddEventListener(SFSEvent.EXTENSION_RESPONSE, OnGameMoveResponse);
		
		// Store the Unity GameObjects that should be disabled during transition
		m_gDisableClick = GameObject.FindGameObjectsWithTag("Disable");
		// Tagged objects are collected once here; objects tagged later are not covered by
		// EnableClick and DisableClick.
		m_gBetRegion = GameObject.FindGameObjectsWithTag ("BetRegion");

		m_gHistory = GameObject.Find("HistoryWindow");
		m_gHistory.SetActive(false);

		// Bet lists start empty; allBets and allBetsInfo must grow and shrink together because
		// several methods read one at the other's index.
		allBets = new SFSArray();
		allBetsInfo = new List<betInfo>();

		baseBallPosition = ballPosition.position;
		ballManager = ballPosition.parent.GetComponent<ERBallSpeedManagerTimer>();

		// Table-wide stake cap of 1,000,000 across all bets.
		maxTotalBetLimit = 1000000;

		bIsSpAmRoulette = true;

		clearButton.SetActive(false);
		doubleButton.SetActive(false);

		GetComponent<AudioSource>().clip = clipSound;
		playerIDLabel.text = networkManager.userID;

		// HashId is static, so the most recently started instance overwrites it and only that
		// instance handles "MR".
		HashId = this.GetHashCode ();
		// The balance is read by the coroutine after a 0.01 second wait rather than here.
		StartCoroutine (GetBalance ());
		m_gRulesWindow.SetActive (false);
		RefreshButton.SetActive (false);
		rebetButton.SetActive (false);
		try{
		AlertBox = GameObject.Find("AlertBox");
		AlertLabel = GameObject.Find("AlertMsg");
		}catch(Exception){
		}
		hideAlertBox ();
		initmaxbets ();
		ButtonHistory.interactable=true;
		ButtonRules.interactable=true;
		m_oZoom = Camera.main.GetComponent<ZoomLatest>();

		// Destroy takes effect at the end of the frame, so these components still exist for the
		// rest of Start.
		ButtonScript[] ButtonArr = GameObject.FindObjectsOfType<ButtonScript>();
			UnityEngine.Debug.Log ("Total button Script:"+ButtonArr.Length);
			foreach(ButtonScript b in ButtonArr)
			{
				Destroy(b.GetComponent<ButtonScript>());
			}
		
		Button[] Buttons = GameObject.FindObjectsOfType<Button>();
		UnityEngine.Debug.Log ("Total button:"+Buttons.Length);
		foreach(Button c in Buttons)
		{
			if(c.gameObject.GetComponent<EventTrigger>())
			{
				Destroy(c.gameObject.GetComponent<EventTrigger>());
			}
		}
		
	}

	private void ZoomPositions()
	{
		m_oZoom.ResetZoom();
		
	}
	/// <summary>
	/// With the wheel spinning or tot at 50 or more, the client sends sitidle and leaves the room;
	/// otherwise it sends sitidle but stays, recording times so focus can re-sync the clock.
	/// </summary>
	void OnApplicationPause(bool pauseStatus)
	{
		
		paused = pauseStatus;
		SFSObject obj = new SFSObject();
		
		// Example: a pause at tot 52 with the wheel already stopped still takes this branch,
		// because tot is at least totalTimer.
		if ((bIsWheelRotating && paused) || (tot >= totalTimer && paused))
		{
			
			obj.PutInt("clockvalue",(int)tot);
			sfxServer.Send(new ExtensionRequest("sitidle",obj));
			sfxServer.Send(new LeaveRoomRequest());
			iswheeltime = true;
			sitIdleSent = true;
		}
		else if(paused)
		{
			
			// Stopwatch seconds at pause; sdt marks the wall-clock start of the idle span.
			pauseElaps = (int)(NetworkManager.st.ElapsedMilliseconds / 1000);
			
			sdt = DateTime.Now;
			// Before second 40 the clear and double buttons are hidden during the pause; the focus
			// handler shows them again if bets remain.
			if (tot < redZone) {
				clearButton.SetActive(false);
				doubleButton.SetActive(false);
			}
			
			ButtonHistory.interactable = false;
			ButtonRules.interactable=false;
			obj.PutInt("clockvalue",(int)tot);
			sfxServer.Send(new ExtensionRequest("sitidle",obj));
			sitIdleSent = true;
		}
		
	}
	/// <summary>
	/// Runs on focus loss too, which also shows the wait label; the work only happens on regaining
	/// focus after a sitidle was sent.
	/// </summary>
	void OnApplicationFocus(bool focusStatus)
	{
		
		isfocused = focusStatus;
		ShowTweenLabel1("	Please wait\n ");
		
		// Paused during the spin or after betting time: the room is rejoined through LastJoinRoom
		// instead of re-syncing the clock.
		if ((bIsWheelRotating && isfocused && sitIdleSent)  || (iswheeltime && isfocused && sitIdleSent)) {
			bIsWheelRotating=false;
			sfxServer.Send (new ExtensionRequest ("sitactive", new SFSObject ()));
			networkManager.LastJoinRoom ();
			ShowTweenLabel ("	Please wait\n refreshing the screen");
			iswheeltime = false;
			sitIdleSent = false;
		} else if (isfocused && sitIdleSent) {
			clockRunning = false;
			edt = DateTime.Now;
			// Example: pauseElaps 30, idle 12 and correction 0 pass 41 to setLucky36TimerValue;
			// tot is then rebuilt from the stopwatch and getTimeValue.
			idleTime = (int)((edt - sdt).TotalSeconds);
			networkManager.setLucky36TimerValue (correction + pauseElaps + idleTime - 1);
			tot = (int)(NetworkManager.st.ElapsedMilliseconds / 1000) + networkManager.getTimeValue;
			clockRunning = true;
			sentStatusFlag = false;
			sfxServer.Send (new ExtensionRequest ("sitactive", new SFSObject ()));
			ShowTweenLabel1 ("	Please wait\n ");
			ispaused = true;
			// Back inside seconds 1 to 39. With bets on the table and no rebet pending, clear and
			// double return and bIsRebet makes the send at 43 include them. Otherwise bIsInitbet
			// follows whether the table is empty, and a waiting refresh is accepted.
			if (tot > 0 && tot < redZone) {
				if (totalBet > 0 && !rebetButton.active) {
					clearButton.SetActive (true);
					doubleButton.SetActive (true);
					ButtonHistory.interactable = true;
					ButtonRules.interactable=true;
					ispaused = false;
					bIsRebet = true;
				} else {
					ButtonHistory.interactable = true;
					ButtonRules.interactable=true;
					ispaused = false;
					bIsRebet = false;
					bIsInitbet = totalBet == 0;
					if(isRefreshChips){
						stopBlinkRefresh();
					}
				}
			}
			// Back after betting closed but before the round's end value: betting stays shut and a
			// waiting refresh is accepted.
			if (tot > totalTimer && tot < networkManager.Lucky36timervalue) {
				betAcceptFlag = false;
				ispaused = true;
				if(isRefreshChips){
					stopBlinkRefresh();
				}
			}
			clockRunning = true;
			sitIdleSent = false;
		}
		
	}

	private void initmaxbets(){
		// Zeroes every per-number stake; called at start and whenever the table is cleared.
		for (int z=0;z<doublearrbets.Length;z++){
			doublearrbets[z]=0;
		}
	}

	private void hideAlertBox(){
		alert.text = string.Empty;
		AlertBox.SetActive(false);
		AlertLabel.GetComponent<Text>().text = string.Empty;
	}
	
	/// <summary>
	/// Shows the alert box along with the text
	/// </summary>
	/// <param name="msg">
	/// Text to show
	/// </param>
	/// <param name="type">
	/// Shows the Alert based on type
	/// </param>
	private void showAlertBox(string msg,int type){
		// Type 1 hides itself after two seconds; any other type stays until hideAlertBox runs.
		alert.text = "Alert !";
		AlertBox.SetActive (true);
		AlertLabel.GetComponent<Text>().text = msg;
		if (type == 1) {
			StartCoroutine (HideAlert ());
		}
	} 
	
	/// <summary>
	/// Hides the alert box.
	/// </summary>
	/// <returns>
	/// The alert.
	/// </returns>
	IEnumerator HideAlert(){
		yield return new WaitForSeconds(2f);
		hideAlertBox ();
	}
	
	/// <summary>
	/// Enables the buttons
	/// </summary>
	public void EnableClick()
	{
		
		// Go through all the objects that need to be disabled
		foreach( GameObject gMyObject in m_gDisableClick)
		{
			// Search the button
			Button[] btnList = gMyObject.GetComponentsInChildren<Button>();
			
			foreach(Button gInnerChildRen in btnList)
			{
				// Enable the button
				gInnerChildRen.enabled = true;
			}
		}
		// The betting regions are switched on with SetActive, not only their Button components;
		// DisableClick does the reverse.
		foreach(GameObject gbetRegion in m_gBetRegion)
		{
			gbetRegion.SetActive (true);
		}
	}
	
	/// <summary>
	/// Disables the buttons
	/// </summary>
	public void DisableClick()
	{
		
		// Go through all the objects that need to be disabled
		foreach( GameObject gMyObject in m_gDisableClick)
		{
			// Search the button
			Button[] btnList = gMyObject.GetComponentsInChildren<Button>();
			
			foreach(Button gInnerChildRen in btnList)
			{
				// Disable the button
				gInnerChildRen.enabled = false;
			}
		}
		foreach(GameObject gbetRegion in m_gBetRegion)
		{
			gbetRegion.SetActive (false);
		}
	}
	
	/// <summary>
	/// Splits DRealChips into whole and fraction: 125.75 gives dBalance 125 and fractdBalance 0.75.
	/// The label format pads, so 5.5 shows as "05.50".
	/// </summary>
	IEnumerator GetBalance (){
		
		yield return new WaitForSeconds(0.01f);
		double_dBalance = networkManager.DRealChips;
		dBalance = (int)double_dBalance;
		fractdBalance = double_dBalance - dBalance;
		balanceLabel.text = ""+ string.Format("{0:00.00}", (dBalance+fractdBalance));
	}
	public bool BetAcceptFlag{
		get{
			return betAcceptFlag;
		}
	}
	void Update()
	{
		// Keyboard shortcuts D and C act only while the matching button is visible.
		if(Input.GetKeyDown(KeyCode.D) && doubleButton.active){
			DoubleBet();
		}
		if(Input.GetKeyDown(KeyCode.C) && clearButton.active){
			
			ClearAllBet();
		}
	}
	/// <summary>
	/// Computes the gap between v and the current clock (stopwatch seconds plus getTimeValue) and
	/// adds it to networkManager.timeValue; with v 50 and the clock at 48 the gap is 2. correction
	/// is then reset to 0.
	/// </summary>
	void setCorrection(int v){
		correction = v - ((int)(NetworkManager.st.ElapsedMilliseconds / 1000) + networkManager.getTimeValue);
		networkManager.timeValue = networkManager.timeValue+correction;
		correction = 0;
	}
	/// <summary>
	/// Runs every physics step while clockRunning and networkManager.waitFlag hold, so the same
	/// second is seen on several ticks and each one-shot action is guarded by a flag.
	/// </summary>
	void FixedUpdate()
	{
		if (clockRunning && networkManager.waitFlag) {
			int val = correction + (int)(NetworkManager.st.ElapsedMilliseconds / 1000);
			networkManager.setLucky36TimerValue (val);
			val = correction + (int)(NetworkManager.st.ElapsedMilliseconds / 1000);
			tot = val + networkManager.getTimeValue;

			checkNetWork();
			// A pending final-rotation flag on the base wheel is cleared each tick.
			if (baseWheel.getFinalRotationFlag ()) {
				baseWheel.setFinalRotationFlag (false);
			}
			// The tick right after tot reaches the timer end value is skipped, so the sendBetsSecond
			// send check cannot fire in that same pass.
			if (totInitFlag) {
				totInitFlag = false;
			} else {
				// Bets go to the server once per round, on the tick where tot equals sendBetsSecond
				// (43). sentStatusFlag blocks repeats until it is cleared near the end of the
				// round or on resume.
				if (tot == sendBetsSecond && !sentStatusFlag) {
					sendFlag = true;
					sentStatusFlag = true;
					bIsWheelRotating = false;
				}
				
				if (tot == networkManager.Lucky36timervalue) { 
					try {
						totInitFlag = true; 
					} catch (Exception) {
						
					}
				}
			}
			
			// At second 0 the prompt depends on whether the spun round's bets wait on Rebet; after
			// a resume (ispaused) clear and double reappear if bets remain.
			if (tot == 0) {
				if (totalBet > 0 && rebetButton.active) {
					ShowTweenLabel ("Please click on Rebet button");
				} else {
					ShowTweenLabel ("Please Place The Bet");
				}
				if (ispaused) {
					if (totalBet > 0 && !rebetButton.active) {
						clearButton.SetActive (true);
						doubleButton.SetActive (true);
					}
				}
			}
			
			// totflag splits the round: while false, seconds 0 to 50 run the betting branch; once
			// it is set at 50, the post-betting branch runs.
			if (!networkManager.totflag) {
				if (tot >= 0 && tot <= totalTimer) {
					// Phases by seconds left: more than 25 (tot 0 to 24) is green, 11 to 25 (tot
					// 25 to 39) is yellow, and 10 or fewer (tot 40 to 50) is red with betting
					// closed.
					if (totalTimer - tot <= 25 && totalTimer - tot > 10) {
						if (!ButtonHistory.interactable) {
							ButtonHistory.interactable = true;
							ButtonRules.interactable=true;
						}
						betAcceptFlag = true;
						pinkCircle.GetComponent<Image> ().color = Color.yellow;
					} else if (totalTimer - tot <= 10) {
						// betAcceptFlag is still true from the earlier phases only on the first
						// red tick, so the previous result is appended and the result display
						// cleared once.
						if (betAcceptFlag) {
							AppendPrevResult ();
							results.ClearBet ();
						}
						betAcceptFlag = false;
						pinkCircle.GetComponent<Image> ().color = Color.red;
						ButtonHistory.interactable = false;
						ButtonRules.interactable = false;
						if (isWindowopend) {
							HideHistory ();
							HideRules ();
						}
					} else {
						if (!ButtonHistory.interactable) {
							ButtonHistory.interactable = true;
							ButtonRules.interactable=true;
						}
						betAcceptFlag = true;
						pinkCircle.GetComponent<Image> ().color = Color.green;
					}
					// The ring empties as time runs: tot 25 of 50 gives fillAmount 0.5.
					pinkCircle.GetComponent<Image>().fillAmount = 1f-(tot/totalTimer);
					if (tot == totalTimer) {
						networkManager.totflag = true;
						betAcceptFlag = false;
					}
					TimerLabel.text = "Time Left: " + (totalTimer - tot);
				}
			} else {
				// After 50 and up to the round's end value, the ring and timer text are blanked.
				if (tot > totalTimer && tot <= networkManager.Lucky36timervalue) {
					betAcceptFlag = false;
					pinkCircle.GetComponent<Image> ().color = Color.clear;
					TimerLabel.text = " ";
					pinkCircle.GetComponent<Image>().fillAmount = 0;
				}
				// From one second before the round's end, the rebet check runs and the Rebet
				// button appears if totalBet is above 0; sentStatusFlag is cleared so next round's
				// second 43 can send.
				if (tot >= networkManager.Lucky36timervalue-1) {
					sentStatusFlag = false;
					checkNclearReBet ();
					if (totalBet > 0) {
						rebetButton.SetActive (true);
						bIsRebetNSpinOn = true;
					}
					pinkCircle.GetComponent<Image>().fillAmount = 0;
				}
			}
			
			if (sendSpin) {
				try {
					
					sendSpin = false;
				} catch (Exception) {
					
				}
			}
			
			// The send at 43: a new table or a confirmed rebet sends the bet list, or an empty
			// list if the table is empty. When neither flag is set, the chips left from the spun
			// round are removed and an empty list is sent.
			if (sendFlag) {
				try {
					if (bIsRebet || bIsInitbet) {
						if (bIsRebet) {bIsRebet = false;}
						if (totalBet > 0) {bIsInitbet = false;}
						if (totalBet > 0) {
							SendBetDetails ();
						} else {
							SendEmptyBetDetails ();
						}
					} else {
						ClearAllBetOnTable ();
						SendEmptyBetDetails ();
					}
				} catch (Exception) {
				}
			}
		}
	}
	
	void checkNetWork(){
		
		// A lost connection shows a persistent alert (type 2) and hands off to
		// networkManager.reLoadLoginScreen.
		if (!sfxServer.IsConnected) {
			showAlertBox("Please Wait Network is not Responding",2);
			networkManager.reLoadLoginScreen();
		}
	}
	
	/// <summary>
	/// Same handling without the connection test; used when an "MR" reply can't be read or repeats
	/// a hand id.
	/// </summary>
	void checkNetWork1(){
		showAlertBox("Please Wait Network is not Responding",2);
		networkManager.reLoadLoginScreen();
	}
	
	/// <summary>
	/// Shows a self-hiding alert, then loads scene index 0.
	/// </summary>
	void  reLoadLoginScreen(){
		showAlertBox ("ReLogin Again", 1);
		Application.LoadLevel(0);
	}
	
	/// <summary>
	/// Every check runs even after one fails; each failure overwrites the alert text, so the last
	/// failing message is the one shown.
	/// </summary>
	private bool checkValidness(int bettype,string betpos,int minBet,int maxBet,double betAmt){
		bool isValid = true;
		
		if (totalBet >= maxTotalBetLimit) {
			ShowTweenLabel("Max Bet Limit Reached!");
			isValid = false;
		}
		if (dBalance <= 0 || betAmt>dBalance)
		{
			ShowTweenLabel("Insufficient Balance To Place Bet");
			isValid = false;
		}
		// Example: minimum 10, nothing yet on the spot and a chip of 5 gives 5 < 10 and fails; the
		// message is "Insufficient Balance" instead when the balance itself is under 10.
		if(getBetAmtOnPos(bettype,betpos)+betAmt<minBet){
			if(dBalance<minBet){
				ShowTweenLabel("Insufficient Balance To Place Bet");
			}else{
				ShowTweenLabel("Minimum Bet Amount is :"+minBet);
			}
			isValid = false;
		}
		// A spot already at or over its maximum takes no more chips.
		if(getBetAmtOnPos(bettype,betpos)>=maxBet){
			ShowTweenLabel("Maximum Bet Amount is :"+maxBet);
			isValid = false;
		}
		return isValid;
	}
	
	/// <summary>
	/// Sums every stored bet with the same type and position; with no match it returns 0.
	/// </summary>
	private double getBetAmtOnPos(int bettype,string betPos){
		double amtsum = 0;
		SFSObject sfsOb = new SFSObject ();
		for (int i=0; i<allBets.Size(); i++) {
			sfsOb =(SFSObject)allBets.GetSFSObject(i);
			if(betPos == sfsOb.GetUtfString(betPosition) && bettype== sfsOb.GetInt(betType)){
				amtsum+=sfsOb.GetDouble(betAmount);
			}
		}
		return amtsum;
	}
	
	/// <summary>
	/// A rebet is possible only if the balance covers the spun round's total; otherwise the table
	/// is cleared and false is returned.
	/// </summary>
	private bool checkNclearReBet(){
		bool hasValidReBet=false;
		if (dBalance<prevBetTotal){
			ClearAllBetOnTable();
			AppendPrevResult();
		}else{
			hasValidReBet = true;
		}
		return hasValidReBet;
	}
	/// <summary>
	/// Adds the selected chip to a betting spot, either merging it into a bet already there or
	/// creating a new chip, stored bet and per-number stake.
	/// </summary>
	public override void AddSFSBetObject(int _betType,string _betPos, Vector3 _betPosition, ref Collider _betCollider,int _minBet,int _maxBet)
	{
		if (bIsRebetNSpinOn) {
			ShowTweenLabel("Please Click on Rebet button");
			return;
		}
		// The per-number cap is tested first with the full chip value, before any clamping to the
		// spot maximum or the balance.
		if (checkMaxBetForStraightBets(getnos(_betType,int.Parse(_betPos)),betAmt)){
			ShowTweenLabel("Straight play should be less than "+STRAIGHTMAX);
		}else{
			// A result animation still on screen is cleared and archived before the new chip goes
			// down.
			if (results.isAnim) {
				results.ClearBet();
				AppendPrevResult();
			}
			winLabel.text=string.Empty;
			if (checkValidness(_betType,_betPos,_minBet,_maxBet,betAmt)){
				// First chip after a spin while old chips remain: if the balance covers the old
				// total, it is charged and the chips become this round's bets (bIsRebet);
				// otherwise checkNclearReBet has already cleared the table.
				if (!bIsnewBet){
					if (checkNclearReBet()){
						totalBet = prevBetTotal;
						prevBetTotal = 0;
						dBalance = dBalance - totalBet;
						bIsnewBet = true;
						bIsRebetNSpinOn = false;
						bIsRebet = true;
					}else{
						prevBetTotal = 0;
						bIsnewBet = true;
						bIsRebetNSpinOn = false;
					}
					
				}
				// The chip value is clamped to the spot's maximum: a 500 chip on a spot with max
				// 300 places 300.
				double bet = betAmt;
				if ((bet)>_maxBet){
					bet = _maxBet;
					ShowTweenLabel("Max Bet Limit Reached!");
				}
				
				// On a short balance, the remaining balance is staked if it plus what is already
				// on the spot exceeds the minimum; otherwise the chip is refused.
				if ((bet) > dBalance)
				{
					if(getBetAmtOnPos(_betType,_betPos)+dBalance>_minBet){
						bet = dBalance;
					}else{
						ShowTweenLabel("Insufficient balance to play");
						return;
					}
				}
				
				// CheckForOverrideBet returns true whenever a bet already sits on this spot,
				// whether it merged or refused the chip, so only a new spot reaches the code
				// below.
				if(!CheckForOverrideBet(_betPos, _betType, bet,_maxBet))
				{
					// Example with the 1,000,000 cap: a totalBet of 999,000 accepts a 1000 chip,
					// reaching exactly 1,000,000, but refuses a 3000 chip.
					if (totalBet + bet > maxTotalBetLimit) {
						ShowTweenLabel("Will Reach Max Total Bet Limit With This Chip, So Please Choose Another Chip");
						return;
					}
					
					totalBet += bet;
					
					if(totalBet>maxTotalBetLimit) 
					{
						bet = maxTotalBetLimit - (totalBet-bet);
						totalBet = maxTotalBetLimit;
						
						bIsTableMaxBetLimit = true;
						ShowTweenLabel("Max Bet Limit Reached!");
					}
					
					GetComponent<AudioSource>().clip = clipSound;
					GetComponent<AudioSource>().Play();
					
					totalBetLabel.text = ""+totalBet.ToString();
					
					dBalance -= bet;
					
					int[] betson = getnos(_betType,int.Parse(_betPos));
					updateBetamounts(betson,bet);
					
					balanceLabel.text = ""+ string.Format("{0:00.00}", (dBalance+fractdBalance));
					// The chip object goes under the "BetRegion" object at the clicked collider's
					// centre and is labelled with the staked value.
					Transform chipShwingTheBet = Instantiate(ChipObj);
					chipShwingTheBet.parent = GameObject.Find("BetRegion").transform;
					chipShwingTheBet.localScale = new Vector3(1.5f,1.5f,1.5f);
					chipShwingTheBet.position = _betCollider.bounds.center;
					chipShwingTheBet.localEulerAngles = new Vector3(0.0f,0.0f,0.0f);
					
					Text bName = chipShwingTheBet.GetComponentInChildren<Text>();
					bName.text = bet.ToString();
					
					// Both lists get their entry at the same index; RemoveBet, CheckForOverrideBet
					// and DoubleBet rely on this.
					allBetsInfo.Add (new betInfo (chipShwingTheBet, _betCollider,_maxBet));
					
					SFSObject bet_object = new SFSObject();
					
					bet_object.PutInt(betType, _betType);
					bet_object.PutUtfString(betPosition, _betPos);
					bet_object.PutDouble(betAmount, bet);
					bet_object.PutInt(maxbetlimit,_maxBet);
					allBets.AddSFSObject(bet_object);
					if (!clearButton.active) {
						clearButton.SetActive (true);
						doubleButton.SetActive (true);
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Splits the chip over the numbers covered and reports true if any number would pass
	/// STRAIGHTMAX; stored and added amounts go through Utils.getCustomRoundedNumber with 2.
	/// Example: 1000 on a split adds 500 to each number, so one already at 9,600 reaches 10,100 and
	/// fails. An empty number list skips the loop and returns false.
	/// </summary>
	private bool checkMaxBetForStraightBets(int[] betson,double betamt){
		bool isreachMax = false;
		double splitsize = betson.Length;
		double individualAmt = betamt / splitsize;
		for (int i=0;i< betson.Length && !isreachMax;i++) {
			double val = Utils.getCustomRoundedNumber(doublearrbets [betson [i]],2) + Utils.getCustomRoundedNumber(individualAmt,2) - STRAIGHTMAX;
			if (val > 0) {
				isreachMax = true;		
			}
		}
		return isreachMax;
	}
	
	private void updateBetamounts(int[] betson ,double amt){
		// An empty array leaves every slot unchanged.
		double splitsize = amt/betson.Length;
		for (int i=0;i< betson.Length;i++) {
			doublearrbets[betson[i]] = doublearrbets[betson[i]]+splitsize;	
		}
	}
	
	/// <summary>
	/// Merges the chip into the first stored bet with the same type and position; it returns false
	/// only when there is none.
	/// </summary>
	private bool CheckForOverrideBet(string _betPos, int _betType,double amt,int _maxBet)
	{
		double reducedAmt=0;
		individualMaxFlag = false;
		totalMaxFlag = false;
		double tempTotalBet = totalBet;
		double holdAmount = 0;
		SFSObject sfsOb = new SFSObject();
		for (int i = 0; i < allBets.Size(); i++)
		{
			holdAmount = 0;
			sfsOb = (SFSObject)allBets.GetSFSObject(i);
			if (_betPos == sfsOb.GetUtfString(betPosition) && _betType == sfsOb.GetInt(betType))
			{
				// A spot already at exactly its maximum, or a table already at the cap, refuses
				// further chips.
				if(sfsOb.GetDouble(betAmount) == _maxBet || bIsTableMaxBetLimit){
					ShowTweenLabel("Max Bet Limit Reached!");
					return true;
				}
				double thisIterationAmt = amt;
				holdAmount = sfsOb.GetDouble(betAmount);
				// amt now holds the merged total: an existing 50 plus a chip of 10 gives 60, which
				// is then checked against the spot maximum and the table cap.
				amt += sfsOb.GetDouble(betAmount);
				if(thisIterationAmt+tempTotalBet>maxTotalBetLimit){
					ShowTweenLabel("Will Reach Total Max Bet Limit With This Chip, So Try With Another Chip!");
					return true;
				}
				if (amt > maxTotalBetLimit)
				{
					ShowTweenLabel("Will Reach Max Bet Limit With This Chip, So Try With Another Chip!");
					return true;
				}
				
				if(amt>_maxBet){
					ShowTweenLabel("Will Reach Max Bet Limit With This Chip, So Try With Another Chip!");
					return true;
				}
				tempTotalBet += thisIterationAmt;
				if (tempTotalBet > maxTotalBetLimit) {
					if(!individualMaxFlag){
						reducedAmt = _maxBet-totalBet;
						amt = reducedAmt+holdAmount;
					}
					ShowTweenLabel("amt"+amt+"TempAmt"+thisIterationAmt+"totalBet"+totalBet+"holdAmount"+holdAmount);
					totalBet = maxTotalBetLimit;
					bIsTableMaxBetLimit = true;
					totalMaxFlag = true;
				}else{
					totalBet = tempTotalBet;
				}
				
				if(individualMaxFlag){
					dBalance -= thisIterationAmt;
					int[] betson = getnos(_betType,int.Parse(_betPos));
					updateBetamounts(betson,thisIterationAmt);
				}else if(totalMaxFlag){
					dBalance -= reducedAmt;
					int[] betson = getnos(_betType,int.Parse(_betPos));
					updateBetamounts(betson,reducedAmt);
				}else{
					dBalance -= thisIterationAmt;
					int[] betson = getnos(_betType,int.Parse(_betPos));
					updateBetamounts(betson,thisIterationAmt);
				}
				
				balanceLabel.text = ""+ string.Format("{0:00.00}", (dBalance+fractdBalance));
				
				totalBetLabel.text = ""+totalBet.ToString();
				
				// allBetsInfo is read at the same index as allBets, so the matching chip's label
				// shows the merged total.
				Transform betObj = allBetsInfo [i].chipsPlaced;
				Text bName = betObj.GetComponentInChildren<Text>();
				bName.text = amt.ToString();
				
				allBets.GetSFSObject(i).PutDouble(betAmount, amt);
				
				GetComponent<AudioSource>().clip = clipSound;
				GetComponent<AudioSource>().Play();
				return true;
			}
		}
		return false;
	}
	
	/// <summary>
	/// Handles server extension replies; only "MR" (spin result) and "refreshChips" are acted on,
	/// and other commands fall through.
	/// </summary>
	protected override void OnGameMoveResponse(BaseEvent evt)
	{
		string cmd = (string)evt.Params["cmd"];
		ISFSObject dataObj = (SFSObject)evt.Params["params"];
		
		switch (cmd)
		{
		case "MR":
			// Only the instance whose hash matches HashId, in the expected scene, runs the spin,
			// so a leftover instance ignores the reply.
			if (Application.loadedLevelName == loadLevelLabel  && this.GetHashCode () == HashId) {
				
				StartWheelRotation ();
				string r1Pos=string.Empty;
				// An unreadable result or a failed wheel destination shows an alert and returns to
				// login.
				try{
					r1Pos = dataObj.GetUtfString ("result");
				}catch(Exception){
					checkNetWork1();
				}
				try{
					DestFinalWheelPosition (r1Pos);	
				}catch(Exception){
					checkNetWork1();
				}
				winAmt = dataObj.GetUtfString ("winamount");
				refreshatend = false;
				mrflag=true;
				// realchips is parsed now but applied only at wheel stop.
				arrivedBalance = double.Parse(dataObj.GetUtfString("realchips"));
				try{//this is for NewHand
					
					// A hand id of "0" leaves the round out of history; any other id is recorded,
					// and one already in handslist is handled as a disconnect.
					string id=dataObj.GetUtfString("handid").Trim();
					if(id !="0")
					{
						m_sHandID=id;
						if(handslist.Contains(m_sHandID.Trim()))
						{
							ShowTweenLabel("Network Disconnected");
							checkNetWork1();
						}
						else
						{
							handslist.AddFirst(m_sHandID.Trim());
						}
					}
					else
					{
						m_sHandID="0";
					}
				}catch(Exception){
						
				}
				// Snaps the clock to 50 when the result arrives.
				setCorrection(totalTimer);
				sendSpin = true;
			}
			// Lets the next AppendPrevResult call add this round's result.
			clr=false;
			break;
			
		case "refreshChips":
			if(Application.loadedLevelName == loadLevelLabel ){

				if(tot == totalTimer){ //if the betting time has just ended it will be refreshed in the next race as deduction is already done
					if(mrflag){
						tempDBalance = dataObj.GetDouble("realchips");
						isRefreshChips = true;
					}
				}
				else if(tot < redZone+1 || tot>totalTimer){
					if(tot > totalTimer){
						if(refreshatend){ // if result is declearded then for taking two refresh at a time
							isRefreshChips = true;
							if(!isRefreshTaken){ // bool to check whether refresh has been taken
								try{
									refreshAmt = dataObj.GetDouble("refreshAmount");
									strtBlinkRefresh();
									isRefreshTaken = true;
								}catch(Exception){
									
								}
							}else{
								double tempval = dataObj.GetDouble("refreshAmount");// this is for taking two refresh at a time when wheel is spining
								refreshAmt += tempval;
								
							}
						}
						else if(mrflag){ // this is for updating chips in bg string when it is around wheel spin time.
							tempDBalance = dataObj.GetDouble("realchips");
							isRefreshChips = true;
						}
					}else // wheel is not spining
					{
						isRefreshChips = true;
						if(!isRefreshTaken){
							try{
								refreshAmt = dataObj.GetDouble("refreshAmount");
								strtBlinkRefresh();
								isRefreshTaken = true;
							}catch(Exception){
								
							}
						}else{
							double tempval = dataObj.GetDouble("refreshAmount");
							refreshAmt += tempval;
							
						}
					}
				}
			}
			break;
		}
	}
	
	/// <summary>
	/// Sends the whole allBets list under "MDOS" in an "MD" request to the last joined room;
	/// clearing sendFlag first stops FixedUpdate from sending again.
	/// </summary>
	public override void SendBetDetails()
	{
		sendFlag = false;
		emptyflag = false;
		SFSObject obj = new SFSObject();
		obj.PutSFSArray("MDOS", allBets);
		sfxServer.Send(new ExtensionRequest("MD",obj,sfxServer.LastJoinedRoom));
	}
	
	public void SendEmptyBetDetails()
	{
		sendFlag = false;
		emptyflag = true;
		SFSObject obj = new SFSObject();
		// An empty array reports no bets for this round.
		obj.PutSFSArray("MDOS", new SFSArray());
		sfxServer.Send(new ExtensionRequest("MD",obj,sfxServer.LastJoinedRoom));
	}
	
	/// <summary>
	/// Sets the wheel's stop number, the ball target and the history ball value from r1Pos;
	/// int.Parse throws on non-numeric text, which the "MR" handler catches.
	/// </summary>
	public void DestFinalWheelPosition(string r1Pos,string r2Pos="",string r3Pos="")
	{
		nInnerWheel = int.Parse(r1Pos);
		innerWheel.SetResult(int.Parse(r1Pos));
		
		ballManager.SetPosition(int.Parse(r1Pos));
		
		m_sBallPos = r1Pos;

	}
	
	private void AppendPrevResult()
	{
		// Runs once per round: the newest result goes first, and the label shows the first six
		// concatenated.
		if (clr == false)
		{
			pr.AddFirst (results.previewsResult);
			previousResultsLabel.text = string.Empty;
			int j = 0;
			foreach (String s in pr) {
				if (j < 6) {
					previousResultsLabel.text += "" + s;
				}
				j++;
			}
			
			hid.text = string.Empty;
			winLabel.text=string.Empty;
			clr = true;
		}
	}
	
	/// <summary>
	/// Starts the spin: it resets the ball pose, plays the looping spin sound, starts the ball and
	/// wheel, and hides the bet buttons.
	/// </summary>
	public override void StartWheelRotation()
	{
		sendSpin = false;

		this.GetComponent<ERCloseCamTimer>().m_bGetBallPos = false;
		ERBaseRotationTimer.m_bkeepRotating = false;
		
		ZoomPositions();
		
		GetComponent<AudioSource>().clip = SpinSounds;
		GetComponent<AudioSource>().Play();
		GetComponent<AudioSource>().loop = true;
		ballPosition.position = baseBallPosition;
		ballPosition.rotation = Quaternion.identity;
		

		bIsWheelRotating = true;
		isWheelRotating = true;
		ballManager.OnBallAddVelocity();
		baseWheel.StartRotating ();
		// prevBetTotal keeps the spun total for the rebet check and the first-chip commit, and
		// bIsnewBet false marks the chips as last round's.
		prevBetTotal = totalBet;
		clearButton.SetActive(false);
		doubleButton.SetActive(false);
		rebetButton.SetActive (false);
		bIsnewBet = false;
	}
	
	/// <summary>
	/// Chip2 Button functionality
	/// </summary>
	public void AddChip2()
	{
		// Chips map to betChips at lastBetChip - 1, from chip 2 at index 0 to chip 3000 at index
		// 7, so betChips needs eight entries; lastBetChip 0 means no chip has been chosen yet.
		betAmt = 2;
		// The previous chip is restored to normal size and made clickable again; the new one is
		// scaled to 1.3 and made unclickable so it isn't picked twice.
		if (lastBetChip!=0) {
			betChips [lastBetChip - 1].interactable = true;
			GameObject changescaleback = GameObject.Find (betChips [lastBetChip - 1].name);
			changescaleback.transform.localScale = new Vector3 (1f, 1f, 1f);
			lastBetChip = 1;
			GameObject changescalebig = GameObject.Find (betChips [lastBetChip - 1].name);
			changescalebig.transform.localScale = new Vector3 (1.3f,1.3f,1.3f);
			betChips [lastBetChip - 1].interactable = false;
		} else {
			lastBetChip = 1;
			GameObject changescalebig = GameObject.Find (betChips [lastBetChip - 1].name);
			changescalebig.transform.localScale = new Vector3 (1.3f,1.3f,1.3f);
			betChips [lastBetChip - 1].interactable = false;
		}
		
	}
	/// <summary>
	/// End of Chip2
	/// </summary>
	
	/// <summary>
	/// Chip5 functionality
	/// </summary>
	public void AddChip5()
	{
		// Same selection steps with chip index 2.
		betAmt = 5;
		if (lastBetChip!=0) {
			betChips [lastBetChip - 1].interactable = true;
			GameObject changescaleback = GameObject.Find (betChips [lastBetChip - 1].name);
			changescaleback.transform.localScale = new Vector3 (1f, 1f, 1f);
			lastBetChip = 2;
			GameObject changescalebig = GameObject.Find (betChips [lastBetChip - 1].name);
			changescalebig.transform.localScale = new Vector3 (1.3f,1.3f,1.3f);
			betChips [lastBetChip - 1].interactable = false;
		} else {
			lastBetChip = 2;
			GameObject changescalebig = GameObject.Find (betChips [lastBetChip - 1].name);
			changescalebig.transform.localScale = new Vector3 (1.3f,1.3f,1.3f);
			betChips [lastBetChip - 1].interactable = false;
		}
	}
	/// <summary>
	/// End of Chip5
	/// </summary>
	
	/// <summary>
	/// Chip10 functionality
	/// </summary>
	public void AddChip10()
	{
		betAmt = 10;
		if (lastBetChip!=0) {
			betChips [lastBetChip - 1].interactable = true;
			GameObject changescaleback = GameObject.Find (betChips [lastBetChip - 1].name);
			changescaleback.transform.localScale = new Vector3 (1f, 1f, 1f);
			lastBetChip = 3;
			GameObject changescalebig = GameObject.Find (betChips [lastBetChip - 1].name);
			changescalebig.transform.localScale = new Vector3 (1.3f,1.3f,1.3f);
			betChips [lastBetChip - 1].interactable = false;
		} else {
			lastBetChip = 3;
			GameObject changescalebig = GameObject.Find (betChips [lastBetChip - 1].name);
			changescalebig.transform.localScale = new Vector3 (1.3f,1.3f,1.3f);
			betChips [lastBetChip - 1].interactable = false;
		}
		
	}
	/// <summary>
	/// End of Chip10
	/// </summary>
	
	/// <summary>
	/// Chip50 functionality
	/// </summary>
	public void AddChip50()
	{
		betAmt = 50;
		if (lastBetChip!=0) {
			betChips [lastBetChip - 1].interactable = true;
			GameObject changescaleback = GameObject.Find (betChips [lastBetChip - 1].name);
			changescaleback.transform.localScale = new Vector3 (1f, 1f, 1f);
			lastBetChip = 4;
			GameObject changescalebig = GameObject.Find (betChips [lastBetChip - 1].name);
			changescalebig.transform.localScale = new Vector3 (1.3f,1.3f,1.3f);
			betChips [lastBetChip - 1].interactable = false;
		} else {
			lastBetChip = 4;
			GameObject changescalebig = GameObject.Find (betChips [lastBetChip - 1].name);
			changescalebig.transform.localScale = new Vector3 (1.3f,1.3f,1.3f);
			betChips [lastBetChip - 1].interactable = false;
		}
			
	}
	/// <summary>
	/// End of Chip50
	/// </summary>
	
	/// <summary>
	/// Chip100 functionality
	/// </summary>
	public void AddChip100()
	{
		betAmt = 100;
		if (lastBetChip!=0) {
			betChips [lastBetChip - 1].interactable = true;
			GameObject changescaleback = GameObject.Find (betChips [lastBetChip - 1].name);
			changescaleback.transform.localScale = new Vector3 (1f, 1f, 1f);
			lastBetChip = 5;
			GameObject changescalebig = GameObject.Find (betChips [lastBetChip - 1].name);
			changescalebig.transform.localScale = new Vector3 (1.3f,1.3f,1.3f);
			betChips [lastBetChip - 1].interactable = false;
		} else {
			lastBetChip = 5;
			GameObject changescalebig = GameObject.Find (betChips [lastBetChip - 1].name);
			changescalebig.transform.localScale = new Vector3 (1.3f,1.3f,1.3f);
			betChips [lastBetChip - 1].interactable = false;
		}
	}
	/// <summary>
	/// End of Chip100
	/// </summary>
	
	/// <summary>
	/// Chip500 functionality
	/// </summary>
	public void AddChip500()
	{
		betAmt = 500;
		if (lastBetChip!=0) {
			betChips [lastBetChip - 1].interactable = true;
			GameObject changescaleback = GameObject.Find (betChips [lastBetChip - 1].name);
			changescaleback.transform.localScale = new Vector3 (1f, 1f, 1f);
			lastBetChip = 6;
			GameObject changescalebig = GameObject.Find (betChips [lastBetChip - 1].name);
			changescalebig.transform.localScale = new Vector3 (1.3f,1.3f,1.3f);
			betChips [lastBetChip - 1].interactable = false;
		} else {
			lastBetChip = 6;
			GameObject changescalebig = GameObject.Find (betChips [lastBetChip - 1].name);
			changescalebig.transform.localScale = new Vector3 (1.3f,1.3f,1.3f);
			betChips [lastBetChip - 1].interactable = false;
		}
	}
	/// <summary>
	/// End of Chip500
	/// </summary>
	
	/// <summary>
	/// Chip1k functionality
	/// </summary>
	public void AddChip1k()
	{
		betAmt = 1000;
		if (lastBetChip!=0) {
			betChips [lastBetChip - 1].interactable = true;
			GameObject changescaleback = GameObject.Find (betChips [lastBetChip - 1].name);
			changescaleback.transform.localScale = new Vector3 (1f, 1f, 1f);
			lastBetChip = 7;
			GameObject changescalebig = GameObject.Find (betChips [lastBetChip - 1].name);
			changescalebig.transform.localScale = new Vector3 (1.3f,1.3f,1.3f);
			betChips [lastBetChip - 1].interactable = false;
		} else {
			lastBetChip = 7;
			GameObject changescalebig = GameObject.Find (betChips [lastBetChip - 1].name);
			changescalebig.transform.localScale = new Vector3 (1.3f,1.3f,1.3f);
			betChips [lastBetChip - 1].interactable = false;
		}
	}
	/// <summary>
	/// End of Chip1k
	/// </summary>
	
	/// <summary>
	/// Chip3k functionality
	/// </summary>
	public void AddChip3k()
	{
		// Index 8 selects the last entry, betChips[7].
		betAmt = 3000;
		if (lastBetChip!=0) {
			betChips [lastBetChip - 1].interactable = true;
			GameObject changescaleback = GameObject.Find (betChips [lastBetChip - 1].name);
			changescaleback.transform.localScale = new Vector3 (1f, 1f, 1f);
			lastBetChip = 8;
			GameObject changescalebig = GameObject.Find (betChips [lastBetChip - 1].name);
			changescalebig.transform.localScale = new Vector3 (1.3f,1.3f,1.3f);
			betChips [lastBetChip - 1].interactable = false;
		} else {
			lastBetChip = 8;
			GameObject changescalebig = GameObject.Find (betChips [lastBetChip - 1].name);
			changescalebig.transform.localScale = new Vector3 (1.3f,1.3f,1.3f);
			betChips [lastBetChip - 1].interactable = false;
		}
	}
	/// <summary>
	/// End of Chip3k
	/// </summary>
	
	protected override void ClearAllBetOnTable()
	{
		// Since the array size will change, iterate backwards, 
		// from the bottom up!
		int i = allBets.Size() - 1;

		// Removing from the end until the size is 0 empties allBets.
		while (allBets.Size() != 0)
		{
			allBets.RemoveElementAt(i);
			i = allBets.Size() - 1;
		}

		// Chips are destroyed and their colliders re-enabled.
		foreach (betInfo placed in allBetsInfo)
		{
			Destroy(placed.chipsPlaced.gameObject);
			placed.betCollider.enabled = true;
		}

		allBetsInfo.Clear();
		
		// The stake is refunded only for this round's bets; after a spin bIsnewBet is false and
		// the chips' cost was already settled, so nothing comes back.
		if (bIsnewBet) {
			dBalance = dBalance+totalBet;
			balanceLabel.text = ""+ string.Format("{0:00.00}", (dBalance+fractdBalance));
		}
		// prevBetTotal keeps the cleared total for checkNclearReBet and the first-chip commit.
		prevBetTotal = totalBet;
		totalBet = 0;
		
		bIsTableMaxBetLimit = false;
		
		totalBetLabel.text = string.Empty;
		paidAmt.text = string.Empty;
		winLabel.text=string.Empty;
		
		results.ClearBet();
		bIsRebetNSpinOn = false;
		clearButton.SetActive(false);
		doubleButton.SetActive (false);
		bIsnewBet = true;
		// Resets the send flags so the next send treats the table as new.
		bIsInitbet = true;
		bIsRebet = false;
		rebetButton.SetActive (false);
		isdisable = false;
		initmaxbets ();
	}

	/// <summary>
	/// Called when the wheel stops; with target 0 the block runs on every call.
	/// </summary>
	public override void CheckIfWheelHasStop()
	{
		numWheelStopMoving++;
		int target=0;
		if (numWheelStopMoving >= target)
		{
			if (bIsSpAmRoulette)
				this.GetComponent<ERCloseCamTimer>().SetCamPosition();
				
			numWheelStopMoving = 0;

			// Example: "12.3456" becomes "12.35".
			double amtWon = double.Parse (winAmt);
			winAmt = "" + System.Math.Round(amtWon,2);
			m_sWon = winAmt;
			
			// Hand id "0" shows no win, shows "-----" as the hand id and adds no history row.
			if(!m_sHandID.Equals("0"))
			{
				winLabel.text = "" + winAmt;
				hid.text=""+m_sHandID;
				HistoryContent();
			}
			else{
				winLabel.text="";
				hid.text="-----";
			}
			// When isRefreshChips is set, tempDBalance is used instead of arrivedBalance, and then
			// both are reset.
			if(!isRefreshChips){
				double_dBalance = arrivedBalance;
				dBalance = (int)double_dBalance;
				fractdBalance = double_dBalance - dBalance;
			}else{
				double_dBalance = tempDBalance;
				dBalance = (int)double_dBalance;
				fractdBalance = double_dBalance - dBalance;
				tempDBalance = 0;
				isRefreshChips = false;
			}
			balanceLabel.text = ""+ string.Format("{0:00.00}", (dBalance+fractdBalance));

			if(allBetsInfo!= null){
				// Chips are hidden, not destroyed, so Rebet can show them again and
				// ClearAllBetOnTable can still destroy them.
				foreach (betInfo placed in allBetsInfo)
				{
					placed.chipsPlaced.gameObject.SetActive(false);
				}
				
				totalBetLabel.text = string.Empty;
			}

			isdisable = true;
			bIsWheelRotating = false;
			isWheelRotating = false;
			mrflag=false;
			// refreshatend lets a "refreshChips" message after the result show the refresh button.
			refreshatend = true;
			winAmt=string.Empty;
		}
	}
	
	/// <summary>
	/// Self-hiding alert through showAlertBox type 1.
	/// </summary>
	public void ShowTweenLabel(string label){
		showAlertBox (label,1);
	}
	
	/// <summary>
	/// Same result as ShowTweenLabel, written inline.
	/// </summary>
	public void ShowTweenLabel1(string label){
		alert.text = "Alert !";
		AlertBox.SetActive (true);
		AlertLabel.GetComponent<Text>().text = label;
		StartCoroutine (HideAlert ());
	}
	
	/// <summary>
	/// Removes the first bet matching type and position, together with its chip and per-number
	/// stake.
	/// </summary>
	public void RemoveBet(int _betType,string _betPos){
		SFSObject sfsOb = new SFSObject();
		int index=0;
		bool foundMatch = false;
		for (int i=0;i<allBets.Size();i++) {
			sfsOb = (SFSObject)allBets.GetSFSObject (i);
			if(sfsOb.GetInt(betType) == _betType && sfsOb.GetUtfString(betPosition) == _betPos){
				// A normal removal refunds the stake to the balance.
				if (!bIsRebetNSpinOn) {
					
					double betVal = sfsOb.GetDouble(betAmount);
					clearBetamountsArray(getnos(_betType,int.Parse(_betPos)),betVal);
					totalBet -= betVal;
					totalBetLabel.text = ""+ totalBet;
					dBalance +=  betVal;
					balanceLabel.text = ""+ string.Format("{0:00.00}", (dBalance+fractdBalance));
				}else{
					
					// In rebet state, removing a chip keeps the rest as this round's bets: with
					// old bets of 10 and 20, removing the 10 leaves totalBet 20, charges 20 and
					// hides Rebet.
					double betVal = sfsOb.GetDouble(betAmount);
					clearBetamountsArray(getnos(_betType,int.Parse(_betPos)),betVal);
					totalBet -= betVal;
					if (bIsnewBet == false){
						prevBetTotal=0;
						dBalance = dBalance - totalBet;
						bIsnewBet = true;
						bIsRebetNSpinOn = false;
						bIsRebet = true;
						rebetButton.SetActive(false);
					}
					totalBetLabel.text = ""+ totalBet;
					prevBetTotal = totalBet;
					
					balanceLabel.text = ""+ string.Format("{0:00.00}", (dBalance+fractdBalance));
					
				}
				Destroy (allBetsInfo [i].chipsPlaced.gameObject);
				index = i;
				foundMatch = true;
				break;
			}
		}
		// allBets and allBetsInfo lose the same index; freeing stake also clears the table-cap
		// flag.
		if (foundMatch) {
			allBets.RemoveElementAt (index);
			allBetsInfo.RemoveAt (index);
			if (bIsTableMaxBetLimit) {
				bIsTableMaxBetLimit = false;
			}
		}
		try{
			if(allBets.Size()<=0 || allBets==null){
				clearButton.SetActive(false);
				doubleButton.SetActive(false);
			}
		}catch(Exception){
		}
	}
	
	public void ClearAllBet()
	{
		if (isWheelRotating) {
			ShowTweenLabel ("Please wait");
			return;
		}
		
		if (isRefreshChips) {
			ShowTweenLabel ("Accept Refresh Amount");
			return;
		}
		
		// Clearing works only while betting is open, and ClearAllBetOnTable refunds only this
		// round's stake.
		if(!bIsWheelRotating && BetAcceptFlag)
		{
			initmaxbets();
			AppendPrevResult();
			ClearAllBetOnTable();
		}
		else if(!BetAcceptFlag)
		{
			ShowTweenLabel("No More Play Please");
		}
	}
	
	private void AnimateChipClear()
	{
		// The coroutine starts by name, so the string must match WaitAndClear.
		StartCoroutine("WaitAndClear");
	}
	
	private void RestorePreviousResults()
	{
		previousResultsLabel.text = string.Empty;
	}
	
	IEnumerator WaitAndClear()
	{
		// A zero wait still defers the clear to the next frame.
		yield return new WaitForSeconds(0.0f);
		ClearAllBetOnTable();
		
	}
	
	/// <summary>
	/// Replays the spun round: it charges totalBet again, shows the hidden chips and sets bIsRebet
	/// so the send at 43 carries them.
	/// </summary>
	public void Rebet()
	{
		if (!BetAcceptFlag) {
			ShowTweenLabel ("No More Play Please");
			return;
		}
		
		if (isRefreshChips) {
			ShowTweenLabel ("Accept Refresh Amount");
			return;
		}
		
		if (!bIsWheelRotating) {
			if (dBalance - totalBet >= 0) {
				dBalance -= totalBet;
				balanceLabel.text = ""+ string.Format("{0:00.00}", (dBalance+fractdBalance));
				bIsnewBet = true;
				// With bIsInitbet false, only bIsRebet triggers the send.
				bIsInitbet = false;
				AppendPrevResult();
				results.ClearBet();
				bIsRebetNSpinOn = false;
				rebetButton.SetActive (false);
				clearButton.SetActive(true);
				doubleButton.SetActive(true);
				foreach (betInfo placed in allBetsInfo)
				{
					placed.chipsPlaced.gameObject.SetActive(true);
				}
				
				totalBetLabel.text = ""+ prevBetTotal;
				bIsRebet = true;
				winLabel.text = string.Empty;
			}else{
				// A short balance hides Rebet and clears the table through ClearAllBet.
				ShowTweenLabel("Insufficient Balance");
				rebetButton.SetActive (false);
				ClearAllBet();
			}
		}
	}
	
	/// <summary>
	/// True if doubling any stored bet exceeds its own maximum: 60 with max 100 gives 120 and
	/// blocks doubling.
	/// </summary>
	public bool isAnyBetReachedMaxBet(){
		bool isReached=false;
		SFSObject sfsOb = new SFSObject();
		for (int i=0;i<allBets.Size() && !isReached;i++) {
			sfsOb = (SFSObject)allBets.GetSFSObject (i);
			double originalAmt = sfsOb.GetDouble(betAmount);
			double maxLimit = sfsOb.GetInt(maxbetlimit);
			if((originalAmt + originalAmt)>maxLimit){
				isReached = true;
			}
		}
		return isReached;
	}
	
	/// <summary>
	/// False if doubling any number's stake passes STRAIGHTMAX.
	/// </summary>
	private bool canDoubleStraightBets(){
		bool isDoubleable = true;
		for (int i=0; i<doublearrbets.Length && isDoubleable;i++){
			if(doublearrbets[i]+doublearrbets[i] > STRAIGHTMAX){
				isDoubleable = false;
			}
		}
		return isDoubleable;
	}
	
	private void updatePayoutsDetails(){
		// Each payout value is shown multiplied by 10.
		int payoutmultiplier = 10;
		payoutforstraight.text = ""+WheelGamesPayoutDetails.getStraightBet()*payoutmultiplier;
		payoutforsplit.text = ""+WheelGamesPayoutDetails.getSplitBet()*payoutmultiplier;
		payoutforstreet.text = ""+WheelGamesPayoutDetails.getStreetBet()*payoutmultiplier;
		payoutforcorner.text = ""+WheelGamesPayoutDetails.getCarnorBet()*payoutmultiplier;
		payoutfordozen.text = ""+WheelGamesPayoutDetails.getDozenBet()*payoutmultiplier;
		payoutforevenodd.text = ""+WheelGamesPayoutDetails.getEvenoddBet()*payoutmultiplier;
		payoutforsix.text = ""+WheelGamesPayoutDetails.getSixBet()*payoutmultiplier;
	}
	
	public void DoubleBet()
	{
		if (isWheelRotating) {
			ShowTweenLabel ("Please wait");
			return;
		}
		if (!BetAcceptFlag) {
			ShowTweenLabel ("No More Play Please");
			return;
		}
		
		if (isRefreshChips) {
			ShowTweenLabel ("Accept Refresh Amount");
			return;
		}
		
		if(!canDoubleStraightBets()){
			ShowTweenLabel("Max Straight Bet Reached ");
			return;
		}
		if(isAnyBetReachedMaxBet()){
			ShowTweenLabel("Some Bets Will Reach MaxBet Limit, While Doing Double");
			
			return;
		}
		
		// In rebet state, doubling also pays the old total again, so it needs twice totalBet: 50
		// on the table needs 100.
		if ((bIsnewBet ? totalBet : totalBet + totalBet) > dBalance) {
			ShowTweenLabel("Insufficient Balance!");
			return;
		}
		if(!bIsWheelRotating && dBalance - totalBet >= 0 && BetAcceptFlag)
		{
			
			// Rebet state charges the old total once and sets bIsRebet so the doubled bets are
			// sent.
			if (dBalance - totalBet >= 0 && !bIsnewBet) {
				dBalance -= totalBet;
				bIsRebet = true;
			}
			bIsnewBet = true;
			results.ClearBet();
			AppendPrevResult();
			bIsRebetNSpinOn = false;
			SFSObject sfsOb = new SFSObject();
			// Each stored bet is doubled and capped at its maximum; totalBet rises and the balance
			// falls by the added part, and the chip label and stored amount are updated.
			for (int i=0;i< allBets.Size();i++) {
				sfsOb =  (SFSObject)allBets.GetSFSObject(i);
				double Amt = sfsOb.GetDouble(betAmount);
				
				// Once totalBet reaches the cap, the loop returns and later bets stay as they
				// were.
				if(totalBet>=maxTotalBetLimit){
					return;
				}
				
				if (Amt == allBetsInfo[i].maxBet) {
					ShowTweenLabel("Max Bet Limit Reached!");
				} else {
					double tempAmt = Amt;
					if ((Amt + Amt) >= allBetsInfo [i].maxBet) {
						tempAmt = allBetsInfo [i].maxBet - Amt;
						totalBet += tempAmt;
						Amt = allBetsInfo [i].maxBet;
						dBalance -= tempAmt;
						if (dBalance < 0) {
							return;
						}
						balanceLabel.text = ""+ string.Format("{0:00.00}", (dBalance+fractdBalance));
					} else {
						totalBet += Amt;
						dBalance -= Amt;
						if (dBalance < 0) {
							return;
						}
						balanceLabel.text = ""+ string.Format("{0:00.00}", (dBalance+fractdBalance));
						Amt += Amt;
					} 
					if(totalBet>maxTotalBetLimit)
					{
						Amt = maxTotalBetLimit - (totalBet-Amt);
						totalBet = maxTotalBetLimit;
						
						bIsTableMaxBetLimit = true;
					}
					totalBetLabel.text = ""+totalBet.ToString();
					Transform betObj = allBetsInfo[i].chipsPlaced;
					Text bName = betObj.GetComponentInChildren<Text>();
					bName.text = Amt.ToString();
					
					allBets.GetSFSObject(i).PutDouble(betAmount, Amt);
				}
			}
			// Per-number stakes are doubled to match the doubled bets.
			doubleStriaghtBets();
		}
		else if(!BetAcceptFlag)
		{
			ShowTweenLabel("No More Play Please");
		}
	}
	
	private void doubleStriaghtBets(){
		for (int i = 0; i< doublearrbets.Length; i++) {
			doublearrbets[i]  = doublearrbets[i]*2;
		}
	}
	
	/// <summary>
	/// Accepting the refresh is the same as stopping the blink.
	/// </summary>
	public void RefreshChips(){
		stopBlinkRefresh ();

	}
	private void strtBlinkRefresh(){

		RefreshButton.SetActive (true);
		StartCoroutine ("blinkButton");
	}
	
	private void stopBlinkRefresh(){
		StopCoroutine ("blinkButton");
		isRefreshChips = false;
		RefreshButton.SetActive (false);
		// Adds refreshAmt and re-splits the balance: dBalance 100, fraction 0.5 and a refresh of
		// 25.25 give 125.75, kept as 125 and 0.75.
		dBalance += refreshAmt;
		refreshAmt = 0;
		double_dBalance = dBalance+fractdBalance;
		dBalance = (int)double_dBalance;
		fractdBalance = double_dBalance - dBalance;
		balanceLabel.text = ""+ string.Format("{0:00.00}", (dBalance+fractdBalance));
		isRefreshTaken = false;
	}
	/// <summary>
	/// timer holds one frame's deltaTime and is never changed, so while that value is positive the
	/// loop runs until StopCoroutine; the sprites swap every 0.4 seconds.
	/// </summary>
	IEnumerator blinkButton() {
		float timer = 0.0f;
		timer += Time.deltaTime;
		while (timer > 0) {
			RefreshButton.GetComponent<Image> ().sprite = bingoAtlas.GetSpriteOfName ("refresh");
			yield return new WaitForSeconds (0.4f);
			RefreshButton.GetComponent<Image> ().sprite = bingoAtlas.GetSpriteOfName ("refresh2");
			yield return new WaitForSeconds (0.4f);
			// Between second 40 and 49 the refresh is accepted automatically.
			if (tot >= redZone && tot < totalTimer) {
				stopBlinkRefresh();
			}
		}
	}
	
	/// <summary>
	/// Leaves the room, asks the server for chips and stops listening for replies.
	/// </summary>
	public void LevelSelect()
	{
		
		sfxServer.Send (new LeaveRoomRequest());
		sfxServer.Send (new ExtensionRequest("getchips", new SFSObject()));
		reset ();
		
	}
	
	/// <summary>
	/// Unsubscribes from server replies when the object is destroyed.
	/// </summary>
	void OnDestroy()
	{
		reset();
	}

	void reset(){
		sfxServer.RemoveEventListener(SFSEvent.EXTENSION_RESPONSE, OnGameMoveResponse);
	}
	
	/// <summary>
	/// Takes each number's share back out, but skips a number whose rounded stake is below the
	/// rounded share: a share of 5 against a stake of 3 leaves 3.
	/// </summary>
	private void clearBetamountsArray(int[] clearson ,double betamt){
		double splitsize = betamt/clearson.Length;
		for (int i=0;i< clearson.Length;i++) {
			if(System.Math.Round(doublearrbets[clearson[i]]) >= System.Math.Round(splitsize)){
				doublearrbets[clearson[i]] = doublearrbets[clearson[i]]-splitsize;
			}
		}
	}
	
	/// <summary>
	/// Expands a bet type and position into the numbers it covers, returning null for an unknown
	/// pair.
	/// </summary>
	public  int[] getnos(int bettype,int betpos){
		switch(bettype){
		case OTHERBETS:
			switch(betpos){
			// Position 1 builds 1,3,5,7,9,12,14,16,18,19,21,23,25,27,30,32,34,36; position 2
			// builds the other 18 numbers from 1 to 36.
			case 1:{
				int[] others = new int[18];
				for (int i = 0; i < 18; i++) {
					if(i<5 || (i>8 && i<14) ){
						others[i]=(2*i)+1;
					}else{
						others[i]=2*(i+1);
					}
				}
				return  others;
			}
			case 2:{
				int[] others = new int[18];
				for (int i = 0; i < 18; i++) {
					if(i<5 || (i>8 && i<14) ){
						others[i]=2*(i+1);
					}else{
						others[i]=(2*i)+1;
					}
				}
				return   others;
			}
			// Positions 3 to 6 give the evens, the odds, 1 to 18 and 19 to 36.
			case 3:{
				int[] others = new int[18];
				for (int i = 0; i < 18; i++) {
					others[i]=2*(i+1);
				}
				return  others;
			}
			case 4:{
				int[] others = new int[18];
				for (int i = 0; i < 18; i++) {
					others[i]=(2*i)+1;
				}
				return  others;
			}
			case 5:{
				int[] others = new int[18];
				for (int i = 0; i < 18; i++) {
					others[i]=i+1;
				}
				return  others;
			}
			case 6:{
				int[] others = new int[18];
				for (int i = 0; i < 18; i++) {
					others[i]=19+i;
				}
				return  others;
			}
			}
			break;
		case STRAIGHT:
				int[] straight = new int[1];
				straight[0] = betpos;
				return  straight;
		case SPLIT:
				int[] split = new int[2];
				// (betpos-1)/11 picks the group. Positions 1 to 11 give {3p-2,3p+1}, so 1 gives
				// {1,4}; 12 to 22 start at 2, so 12 gives {2,5}; 23 to 33 start at 3, so 23 gives
				// {3,6}. Positions 34 to 66 pair neighbours, so 34 gives {1,2} and 46 gives {2,3};
				// any other position gives {0,0}.
				switch((betpos-1)/11){
				case 0:
					split[0]=(3*betpos)-2;
					split[1]=(3*betpos)+1;
					return split;
				case 1:
					split[0]=3*(betpos-11)-1;
					split[1]=3*(betpos-11)+2;
					return split;
				case 2:
					split[0]=3*(betpos-22);
					split[1]=3*(betpos-22)+3;
					return split;
				case 3:
				case 4:
				case 5:
					split[0]=3*((betpos-34)%12)+1+((betpos-34)/12);
					split[1]=3*((betpos-34)%12)+2+((betpos-34)/12);
					return split;
				default: return split;
			}
		case STREET:
				// A row of three: position 1 gives {1,2,3}.
				int[] street = new int[3];
				street[0]=(3*betpos)-2;
				street[1]=(3*betpos)-1;
				street[2]=(3*betpos);
				return street;
		case CORNER:
				int[] corner = new int[4];
				// Under 12, position 1 gives {1,2,4,5}; from 12 on the formula uses (p+1)%12, so
				// 12 gives {2,3,5,6}.
				if (betpos < 12) {
					corner[0]=(3*betpos)-2;
					corner[1]=(3*betpos)-1;
					corner[2]=(3*betpos)+1;
					corner[3]=(3*betpos)+2;
				} else {
					corner[0]=3*((betpos+1)%12)-1;
					corner[1]=3*((betpos+1)%12);
					corner[2]=3*((betpos+1)%12)+2;
					corner[3]=3*((betpos+1)%12)+3;
				}
				return corner;
		case FIVE:
			switch(betpos){
			// 37 is the slot shown as "00" in the history, so the 0/00 pair is {0,37}. Positions 4
			// and 7 cover none of the numbers kept here.
			case 1:
				int[] five1 = new int[2];
				five1[0]=0;
				five1[1]=37;
				return five1;
			case 2:
				int[] five2 = new int[2];
				five2[0]=0;
				five2[1]=1;
				return five2;
			case 3:
				int[] five3 = new int[2];
				five3[0]=0;
				five3[1]=2;
				return five3;
			case 5:
				int[] five5 = new int[2];
				five5[0]=3;
				five5[1]=0;
				return five5;
			case 6:
				int[] five6 = new int[3];
				five6[0]=0;
				five6[1]=1;
				five6[2]=2;
				return five6;
			case 8:
				int[] five8 = new int[3];
				five8[0]=2;
				five8[1]=0;
				five8[2]=3;
				return five8;
			case 9:
				int[] five9 = new int[4];
				five9[0]=0;
				five9[1]=1;
				five9[2]=2;
				five9[3]=3;
				return five9;
			case 4:
			case 7:
				return new int[0];
			}
			break;
		case LINE:
				// Six numbers from 3p-2: position 1 gives 1 to 6.
				int[] line = new int[6];
				line[0]=(3*betpos)-2;
				line[1]=(3*betpos)-1;
				line[2]=(3*betpos);
				line[3]=(3*betpos)+1;
				line[4]=(3*betpos)+2;
				line[5]=(3*betpos)+3;
				return line;
		// Dozens cover 1 to 12, 13 to 24 and 25 to 36.
		case DOZEN:
			switch(betpos){
			case 1 :
				int[] dozen1 = new int[12];
				for (int i=0;i<12;i++){
					dozen1[i]=i+1;
				}
				return dozen1;
			case 2 :
				int[] dozen2 = new int[12];
				for (int i=0;i<12;i++){
					dozen2[i]=12+(i+1);
				}
				return dozen2;
			case 3 :
				int[] dozen3 = new int[12];
				for (int i=0;i<12;i++){
					dozen3[i]=24+(i+1);
				}
				return dozen3;
			}
			break;
		// Columns step by 3: column 1 gives 1,4,...,34.
		case COLUMN:
			switch(betpos){
			case 1 :
				int[] col1 = new int[12];
				for (int i=0;i<12;i++){
					col1[i]=(3*i)+1;
				}
				return col1;
			case 2 :
				int[] col2 = new int[12];
				for (int i=0;i<12;i++){
					col2[i]=(3*i)+2;
				}
				return col2;
			case 3 :
				int[] col3 = new int[12];
				for (int i=0;i<12;i++){
					col3[i]=(3*i)+3;
				}
				return col3;
			}
			break;
		}
		return null;
	}
	
	/// <summary>
	/// Puts the UI and wheel cameras back to fixed size, position and field of view.
	/// </summary>
	private void OriginalCamerPositions()
	{
		m_gUICam.GetComponent<Camera>().orthographicSize = 1f;
		m_gUICam.transform.localPosition = new Vector3(0.0f,0.0f,0.0f);
		m_gWheelCam.transform.localPosition = new Vector3(-570.92f,-1063.789f,1318.423f);
		m_gWheelCam.GetComponent<Camera>().fieldOfView = 51.1665f;
	}
	
	/// <summary>
	/// These overrides expose this class's bet and wheel state through the base class.
	/// </summary>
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
