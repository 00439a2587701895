/*
 * Runs one timed round of a two-wheel betting table in Unity, talking to a SmartFoxServer
 * extension. FixedUpdate turns a network stopwatch plus a server offset into the round second
 * `tot`. Seconds 0–60 are the betting window, and bets lock in its last 10 seconds; at
 * sendBetsSecond the placed bets, or an empty list, go out as an "MD" request. The server's "MR"
 * reply carries both wheel results, the win and the new balance, and starts the wheel coroutines;
 * once both wheels report a stop, CheckIfWheelHasStop applies balance, history and highlights.
 * Bets live in the index-aligned lists allBets (sent to the server) and allBetsInfo (chip
 * objects), and the balance is kept as an integer part dBalance plus a fraction fractdBalance.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using Sfs2X;
using Sfs2X.Core;
using Sfs2X.Entities.Data;
using System.Collections.Generic;
using Sfs2X.Requests;
using System;

public class DCTimerGameLogic : DCGameManager 
{
	/// <summary>
	/// Full balance before it is split: 123.45 becomes dBalance 123 and fractdBalance about 0.45,
	/// and the labels always show their sum.
	/// </summary>
	private double double_dBalance;
	private double dBalance;
	private double fractdBalance;
	
	private DCShowResults results;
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
	/// Win amount parsed from the last "MR"; showResults plays the win sound when it is above zero
	/// and the try sound otherwise.
	/// </summary>
	private double tempval;
	/// <summary>
	/// Balance sent as "realchips" in "MR". It is held back until both wheels stop, and is ignored
	/// if a refresh balance is pending then.
	/// </summary>
	private double arrivedBalance;
	private bool individualMaxFlag;
	private bool totalMaxFlag;
	public bool IsPlacingBet { get; set; }
	public bool isRefreshChips { get; set; }
	private string winAmt = "0";
	/// <summary>
	/// Set by FixedUpdate while the betting window is open; ClearAllBet, Rebet and DoubleBet refuse
	/// to act while it is false.
	/// </summary>
	public bool BetAcceptFlag { get; private set; }
	/// <summary>
	/// Set false by StartWheelRotation. While it is false, the last round's stake (prevBetTotal)
	/// has not been taken from the local dBalance again, so the first table action of the next
	/// round deducts it before going on.
	/// </summary>
	private bool bIsnewBet = true;
	private double minBetAmount = 2;
	
	private string loadLevelLabel = "DoubleChanceTimer";
	
	public AudioClip clipSound;
	public AudioClip SpinSounds;
	public AudioClip trySound;
	public AudioClip winSound;
	
	protected Vector3 baseBallPosition;
	
	protected int numWheelStopMoving = 0;
	private int nInnerWheel; 
	
	/// <summary>
	/// Per-number stake tallies for straight bets, 100 slots, each checked against STRAIGHTMAX.
	/// initmaxbets zeroes them and doubleStriaghtBets doubles them.
	/// </summary>
	private double[] doublearrbets = new double[100];
	
	/// <summary>
	/// Together with bIsInitbet, decides at send time whether the current bets go to the server or
	/// the table is cleared and an empty list is sent.
	/// </summary>
	private bool bIsRebet = false;	
	private bool bIsInitbet = true;
	/// <summary>
	/// Set at the end of a round that had a stake. While set, new chips are refused until the
	/// player presses Rebet or clears.
	/// </summary>
	private bool bIsRebetNSpinOn = false;
	
	public bool isWindowopend = false;
	private double tempDBalance;
	
	//refresh Chip
	public GameObject RefreshButton;
	/// <summary>
	/// Sum of every "refreshAmount" received since the last accept; it is credited to dBalance only
	/// when stopBlinkRefresh runs.
	/// </summary>
	private double refreshAmt;
	/// <summary>
	/// The first refresh message starts the blinking button, and later ones only add to refreshAmt
	/// until it is accepted.
	/// </summary>
	private bool isRefreshTaken = false;
	
	//rules
	public GameObject m_gRulesWindow;
	
	private GameObject AlertBox;
	private GameObject AlertLabel;
	public Text alert;
	public Transform WinScreen;
	public Text LblWinScreen;
	
	//Disable Click at Game Background
	private GameObject[] m_gDisableClick;
	private GameObject[] m_gBetRegion;
	
	//History window
	private GameObject m_gHistory;
	public Text m_lBallPosLabel;
	public Text m_lPlayLabel;
	public Text m_lWonLabel;
	public Text m_lNoLabel;
	public Text m_lHandIDLabel;		
	public string m_sBallPos { get; set; }
	public string m_sWon { get; set; }
	private string m_sHandID;
	/// <summary>
	/// Zero until the first history row is written; after that, each row is preceded by an extra
	/// blank-line separator.
	/// </summary>
	private int flag;
	/// <summary>
	/// Running history row number shown in the number column.
	/// </summary>
	private int count;
	/// <summary>
	/// Guard for AppendPrevResult so it adds one entry per round; each "MR" sets it back to false.
	/// </summary>
	private bool clr;
	/// <summary>
	/// Cap for the per-number tallies in doublearrbets, used when checking straight bets and before
	/// doubling.
	/// </summary>
	private double STRAIGHTMAX = 500;
	private double OUTSTRAIGHTMAX = 50000;
	/// <summary>
	/// Set by isAnyBetReachedMaxBet to the limit of the entry that blocked doubling, so DoubleBet
	/// can name it in the alert.
	/// </summary>
	private double betLimit = 0;

	//other UI elements
	public Button ButtonHistory;
	public GameObject m_CUICamera;
	public Text hid;
	
	//Chips
	public Transform ChipObj;
	
	//Atlas
	public GameObject otherScript;
	private BingoAtlas bingoAtlas;
	
	
	//Zoom and background scripts
	public GameObject m_gWheelCam;
	private ZoomLatest m_oZoom;
	public GameObject m_gUICam;
	
	//Bingo Machine
	public Transform m_gInnerWheel;
	public Transform m_gOuterWheel;
	public bool ShowOuterwheelResult;
	public bool ShowInnerwheelResult;
	public bool StopRotation ;
	public float Speed ;
	public float StopSpeed ;
	private float outerwheelspeed ;
	private float innerwheelspeed ;
	

	//Ball position
	public DCTimerCursor m_Cursor1;
	public DCTimerCursor m_Cursor2;
	public Text OuterResultLabel;
	public Text InnerResultLabel;
	string CombineResult;
	public GameObject[] m_gOuterResult;
	public GameObject[] m_gInnerResult;
	public GameObject[] m_gStraightResult;
	public GameObject m_gResultAnimation;
	public Text TextResult;
	public GameObject m_gCombineLabel;
	bool isclearenable;
	
	//Timer variables
	public Text TimerLabel;
	private GameObject ClockTimer;
	/// <summary>
	/// Current second of the round cycle: 0–60 is the betting window, and from 60 to
	/// networkManager.Amtimervalue the wheels run.
	/// </summary>
	private float tot;
	private bool totflag = false;
	private bool mrflag = false;
	private bool sendSpin = false;
	/// <summary>
	/// Raised once per round at sendBetsSecond. It stays raised until SendBetDetails or
	/// SendEmptyBetDetails clears it after sending.
	/// </summary>
	private bool sendFlag;	
	/// <summary>
	/// Stops sendFlag from being raised again in the same round; it is cleared near the end of the
	/// wheel phase and after resuming from a pause.
	/// </summary>
	private bool sentStatusFlag;
	/// <summary>
	/// True from the moment the wheels stop until the next "MR". It tells the refreshChips handler
	/// that a refresh arriving after second 60 belongs to a finished spin.
	/// </summary>
	private bool refreshatend;
	/// <summary>
	/// Set when tot reaches Amtimervalue so that the next physics step skips the send-second and
	/// end-second checks.
	/// </summary>
	private bool totInitFlag;
	private bool isAnimationPlaying ;
	private bool paused;
	private bool ispaused;
	private bool isfocused;
	private bool iswheeltime;
	/// <summary>
	/// Wall-clock times at pause and resume, used to measure how long the app was away.
	/// </summary>
	private System.DateTime sdt;
	private System.DateTime edt ;
	private bool sitIdleSent = false;	
	private int pauseElaps;
	private int idleTime;
	private int correction;
	/// <summary>
	/// Shared by the alert box and the win screen, so only one popup shows at a time. While it is
	/// set, every further alert is dropped.
	/// </summary>
	private bool bMsgDirty;
	
	/// <summary>
	/// Bets are sent at second 54 of the 60-second window, four seconds after they lock at second
	/// 50.
	/// </summary>
	private int sendBetsSecond = 54;
	private bool clockRunning = true;
	/// <summary>
	/// Number of wheel coroutines (outer and inner) that must report a stop before the result is
	/// applied.
	/// </summary>
	private int numWheelCheck = 2;
	
	private string comment = "1";
	/// <summary>
	/// Outer-wheel results, oldest first; pr2 holds the inner-wheel results in step with it.
	/// </summary>
	private LinkedList<string> pr = new LinkedList<string>();
	private LinkedList<string> pr2 = new LinkedList<string>();
	/// <summary>
	/// Hand ids already received. A repeated id is treated as a lost connection and sends the
	/// player back to login.
	/// </summary>
	private LinkedList<string> handslist = new LinkedList<string>();
	private bool emptyflag = true;
	/// <summary>
	/// Static hash of the live instance. The "MR" handler drops events that reach any other
	/// instance of this class.
	/// </summary>
	private static int HashId = -1;
	
	/// <summary>
	/// Removes the listener added in Start so that a destroyed instance stops receiving server
	/// responses.
	/// </summary>
	void OnDestroy() 
	{
		sfxServer.RemoveEventListener(SFSEvent.EXTENSION_RESPONSE, OnGameMoveResponse);
	}
	
	static  Dictionary<string, int> kg;
    	
	/// <summary>
	/// Sets up the scene. networkManager and sfxServer must be found before the response listener
	/// is added and before GetBalance reads the chips. The alert objects must be found before
	/// hideAlertBox runs.
	/// </summary>
	protected override void Start () 
	{
		
		try{
			Screen.SetResolution(Screen.currentResolution.width, Screen.currentResolution.height, true);
		}catch(Exception ex){
			
		}
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		
		m_oZoom = Camera.main.GetComponent<ZoomLatest>();
		
		//disable button scripts on chips
		ButtonScript[] btnScrArray = FindObjectsOfType(typeof(ButtonScript)) as ButtonScript[];
		Debug.Log("Total button Script:"+btnScrArray.Length);
		foreach (ButtonScript scrpt in btnScrArray)
		{
			Destroy(scrpt.GetComponent<ButtonScript>());
		}
		
		isRefreshChips = false;
		bIsWheelRotating = false;
		
		bingoAtlas = otherScript.GetComponent<BingoAtlas>();
		
		//Getting Result Gameobject
		m_gOuterResult = GameObject.FindGameObjectsWithTag("OuterResult");
		m_gInnerResult = GameObject.FindGameObjectsWithTag("InnerResult");
		m_gStraightResult=GameObject.FindGameObjectsWithTag("StraightResult");
		m_gResultAnimation.SetActive(false);
		
		IsPlacingBet = false;
		results = (DCShowResults)FindObjectOfType(typeof(DCShowResults));
		
		ClockTimer=GameObject.Find("pink_circle");
		networkManager = GameObject.FindGameObjectWithTag("NetworkManager").GetComponent<NetworkManager>();
		sfxServer = networkManager.SfxServer;
		sfxServer.AddEventListener( SFSEvent.EXTENSION_RESPONSE, OnGameMoveResponse);
		m_gDisableClick = GameObject.FindGameObjectsWithTag("Disable");
		m_gBetRegion = GameObject.FindGameObjectsWithTag("BetRegion");

		//History
		m_gHistory = GameObject.Find("HistoryWindow");
		m_gHistory.SetActive(false);

		//Bets
		allBets = new SFSArray();
		allBetsInfo = new List<DCGameManager.betInfo>();
		
		maxTotalBetLimit = 1000000;
		
		WinScreen.gameObject.SetActive(false);
		clearButton.SetActive(false);
		doubleButton.SetActive(false);
		
		GetComponent<AudioSource>().clip = clipSound;
		playerIDLabel.text = networkManager.userID;

		StartCoroutine(GetBalance());
		
		m_gRulesWindow.SetActive(false);
		
		// Records this instance as the one allowed to handle "MR" responses.
		HashId = this.GetHashCode();
		RefreshButton.SetActive(false);
		
		rebetButton.SetActive(false);
		
		try
		{
			AlertBox=GameObject.Find("AlertBox");
			AlertLabel=GameObject.Find("AlertMsg");
		}
		catch(Exception ex)
		{
		}
		hideAlertBox();
		
		initmaxbets();
	}
	
	
	/// <summary>
	/// Adds the latest outer and inner results to pr and pr2 and rebuilds both labels from at most
	/// the last 13 entries. It then highlights the matching outer circle, the inner segment and the
	/// blinking straight cell.
	/// </summary>
	private void showResults()
	{
		pr.AddLast( m_Cursor1.m_sResult);
		pr2.AddLast( m_Cursor2.m_sResult);
		
		OuterResultLabel.text = string.Empty;
		InnerResultLabel.text = string.Empty;
		
		const int HOW_MANY_PREV_RESULTS = 13;
		int i;
		int nNumElements = pr.Count;
		bool moreResults = true;
		LinkedList<string>.Enumerator iterator = pr.GetEnumerator();  
		LinkedList<string>.Enumerator iterator2 = pr2.GetEnumerator();
		int numtoshow;
		if (nNumElements < HOW_MANY_PREV_RESULTS)
		{
			numtoshow = nNumElements;
		}
		else
		{
			numtoshow = HOW_MANY_PREV_RESULTS;
		}
		// Skips the older entries. With 20 results, 7 are skipped and entries 7 to 19 are shown.
		for(i = 0; i < nNumElements - numtoshow; i++)
		{   
			iterator.MoveNext();
			iterator2.MoveNext();
		}
		
		for(i = nNumElements-numtoshow; i < nNumElements && moreResults; i++)
		{   
			if (!iterator.MoveNext())
				moreResults = false;
			if(!iterator2.MoveNext())
				moreResults = false;
			OuterResultLabel.text += "  "+iterator.Current;
			InnerResultLabel.text += "  "+iterator2.Current;
		}  

		
		// Result objects are matched by name, so an outer result "5" lights the object named
		// "Circle5".
		foreach(GameObject o in m_gOuterResult){
			if(o.name=="Circle"+m_Cursor1.m_sResult){
				GameObject g=GameObject.Find(o.name);
				g.GetComponent<Image>().sprite=bingoAtlas.GetSpriteOfName("CircleGreen"); 
			}
		}
		foreach(GameObject o in m_gInnerResult)
		{
			if(o.name=="Inner" + m_Cursor2.m_sResult)
			{
				GameObject g=GameObject.Find(o.name);
				g.GetComponent<Image>().color= new Color(1.0f,0.0f,0.0f,1.0f);
			}
		}
		// CombineResult is already set here because CheckIfWheelHasStop calls
		// AnimationCombineResult before showResults.
		foreach(GameObject o in m_gStraightResult)
		{
			if(o.name=="Straight"+CombineResult)
			{
				GameObject g=GameObject.Find(o.name);
				ShowCombineResult(g);
			}

		}

		if(tempval > 0)
		{
			GetComponent<AudioSource> ().clip = winSound;
			GetComponent<AudioSource> ().Play ();
		}
		else
		{
			GetComponent<AudioSource> ().clip = trySound;
			GetComponent<AudioSource> ().Play ();
		}

	}
	
	/// <summary>
	/// Joins the two result strings, so outer "3" and inner "7" give "37". It shows that text on
	/// the result animation object.
	/// </summary>
	private void AnimationCombineResult()
	{
		GetComponent<AudioSource>().loop=false;
		isAnimationPlaying = true;
		CombineResult = m_Cursor1.m_sResult+m_Cursor2.m_sResult;
		m_gResultAnimation.SetActive(true);
		TextResult.text = CombineResult ;
		isAnimationPlaying = false;
	
	}
	/// <summary>
	/// Clears the shown combined result and both cursor results, ready for the next spin.
	/// </summary>
	private void StopAnimationCombineResult()
	{
		m_gResultAnimation.SetActive(false);
		TextResult.text = string.Empty;
		m_Cursor1.m_sResult = string.Empty;
		m_Cursor2.m_sResult = string.Empty;
		CombineResult = string.Empty;
	}
	private void ShowCombineResult(GameObject go)
	{
		StartCoroutine("BlinkResult",go);
	}
	
	/// <summary>
	/// Blinks the cell yellow, 0.5 s on and 0.5 s off. timer is set once and never lowered, so the
	/// loop runs until HideResult stops the coroutine by name.
	/// </summary>
	IEnumerator BlinkResult(GameObject go){
		
		float timer = 0.0f;
		timer += Time.deltaTime;
		
		while (timer > 0.0f)
		{
			go.GetComponent<Image>().color = new Color(1.0f,1.0f,0.0f,1.0f);
			yield return new WaitForSeconds(500.0f*0.001f);
			go.GetComponent<Image>().color = new Color(1.0f,1.0f,0.0f,0.0f);
			yield return new WaitForSeconds(500.0f*0.001f);
		}
	}
	/// <summary>
	/// Resets every outer, inner and straight highlight and stops the blink. It runs 10 seconds
	/// before the betting window ends and when Rebet is used.
	/// </summary>
	private void HideResult()
	{
		
		foreach(GameObject o in m_gOuterResult)
		{
			o.GetComponent<Image>().sprite=bingoAtlas.GetSpriteOfName("CircleBlack");
		}
		foreach(GameObject o in m_gInnerResult)
		{
			o.GetComponent<Image>().color= new Color(1.0f,0.0f,0.0f,0.0f);
		}
		foreach(GameObject o in m_gStraightResult)
		{
			StopCoroutine("BlinkResult");
			o.GetComponent<Image>().color = new Color(1.0f,1.0f,1.0f,0.0f);
		}
		StopAnimationCombineResult();
	}
	
	/// <summary>
	/// Adds one row to the history window from m_sBallPos (set in StartRotation), totalBet, m_sWon
	/// and m_sHandID, then clears those strings for the next round.
	/// </summary>
	public void HistoryContent()
	{
		count++;
		if(flag!=0)
		{
			m_lBallPosLabel.text+="\n";
			m_lPlayLabel.text+="\n";
			m_lWonLabel.text+="\n";
			m_lNoLabel.text+="\n";
			m_lHandIDLabel.text+="\n";
		}
		
		m_lBallPosLabel.text+="\n"+m_sBallPos;
		m_lPlayLabel.text+="\n"+totalBet.ToString();
		m_lWonLabel.text+="\n"+m_sWon;
		m_lNoLabel.text+="\n"+count.ToString();
		m_lHandIDLabel.text += "\n" + m_sHandID;
		
		m_sBallPos = string.Empty;
		m_sWon = string.Empty;
		flag = 1;
		
		//empty it
		m_sBallPos = string.Empty;
		m_sWon = string.Empty;
		m_sHandID = string.Empty;
	}
	
	/// <summary>
	/// Opening history hides the clear and double buttons and remembers this in isclearenable, so
	/// that HideHistory can bring them back.
	/// </summary>
	public void ShowHistory()
	{
		if(isRefreshChips)
		{
			ShowAlert("Accept Refresh Amount");
			return;
		}
		isWindowopend = true;
		m_gHistory.SetActive(true);
		
		if(bIsRebetNSpinOn)
		{
			rebetButton.SetActive(false);
		}
		else if(clearButton.active){
			clearButton.SetActive(false);
			doubleButton.SetActive(false);
			isclearenable=true;
			
		}
	}

	public void HideHistory()
	{
		m_gHistory.SetActive(false);
		
		if(bIsRebetNSpinOn)
		{
			rebetButton.SetActive(true);
		}
		else if(isclearenable)
		{
			clearButton.SetActive(true);
			doubleButton.SetActive(true);
			isclearenable=false;
		}
		isWindowopend = false;
	}
	
	public double getDBalance()
	{
		return dBalance;
	}
	
	void ZoomPositions()
	{
		m_oZoom.ResetZoom();
	}
	
	/// <summary>
	/// Pausing during the spin phase or after second 60 tells the server "sitidle" and leaves the
	/// room, and the room is rejoined on focus. Pausing during betting only records the times
	/// needed to rebuild the clock later.
	/// </summary>
	void OnApplicationPause(bool pauseStatus)
	{
		paused = pauseStatus;
		ISFSObject objPause = new SFSObject ();
		if (bIsWheelRotating && paused || tot>=60 && paused ) 
		{	
			objPause.PutInt ("clockvalue", (int)tot);
			sfxServer.Send (new ExtensionRequest ("sitidle", objPause));
			sfxServer.Send (new LeaveRoomRequest ());
			iswheeltime = true;
			sitIdleSent=true;
		} 
		else if (paused ) {
			// Stopwatch seconds at the moment of pausing; together with idleTime, it sets the
			// resumed clock offset.
			pauseElaps = (int)(NetworkManager.st.ElapsedMilliseconds / 1000);
			sdt = System.DateTime.Now;
			if (tot < 50) {
				clearButton.SetActive (false);
				doubleButton.SetActive (false);
			}
			
			ButtonHistory.interactable = false;
			objPause.PutInt ("clockvalue", (int)tot);
			sfxServer.Send (new ExtensionRequest ("sitidle", objPause));
			sitIdleSent = true;
		} 
	}
	
	
	/// <summary>
	/// Two resume paths. After a spin-phase pause it rejoins the last room and refreshes the
	/// screen. After a betting-phase pause it rebuilds tot from the time away and restores the
	/// buttons for the current phase.
	/// </summary>
	void OnApplicationFocus(bool focusStatus)
	{
		isfocused = focusStatus;
		
		if((bIsWheelRotating && isfocused && sitIdleSent) || (iswheeltime && isfocused && sitIdleSent)) 
		{
			bIsWheelRotating = false;
			sfxServer.Send (new ExtensionRequest ("sitactive", new SFSObject ()));
			networkManager.LastJoinRoom ();
			ShowAlert ("\tPlease wait\n refreshing the screen");
			iswheeltime = false;
			sitIdleSent=false;
		} 
		else if(isfocused && sitIdleSent) {
			clockRunning = false;
			edt = System.DateTime.Now;
			// Seconds spent away. For example, a pause at stopwatch second 30 followed by 12 s
			// away, with correction 0, passes 41 to setTimeValue.
			idleTime = (int)(edt - sdt).TotalSeconds;
			networkManager.setTimeValue(correction + pauseElaps + idleTime - 1);
			tot = (int)(NetworkManager.st.ElapsedMilliseconds / 1000) + networkManager.getTimeValue;
			clockRunning = true;
			sentStatusFlag = false;
			sfxServer.Send (new ExtensionRequest ("sitactive", new SFSObject ()));
			ShowAlert ("\tPlease wait\n ");
			ispaused = true;
			// Back inside the first 50 seconds: the clear and double buttons return if chips are
			// on the table, and otherwise a pending refresh is accepted at once.
			if (tot > 0 && tot<50) {
				if (totalBet > 0 && !rebetButton.active) {
					clearButton.SetActive (true);
					doubleButton.SetActive (true);
					ButtonHistory.interactable = true;
					ispaused = false;
					bIsRebet = true;
				} else {
					ButtonHistory.interactable = true;
					ispaused = false;
					bIsRebet = false;
					bIsInitbet = totalBet == 0;
					if (isRefreshChips) 
					{
						stopBlinkRefresh ();
					}
				}
			}
			
			// Back during the spin phase: bets stay locked and any pending refresh is credited at
			// once.
			if (tot > 60 && tot < networkManager.Amtimervalue) 
			{
				 BetAcceptFlag = false;
				ispaused = true;
				
				if(isRefreshChips)
				{
					stopBlinkRefresh ();
				}
			}
			clockRunning = true;
			sitIdleSent=false;
		}
		
	}
	
	/// <summary>
	/// Zeroes every straight tally; used at start-up and by ClearAllBet.
	/// </summary>
	private void initmaxbets()
	{
		for(int i=0;i<this.doublearrbets.Length;i++)
		{
			this.doublearrbets[i] = 0;
		}
	}
	
	/// <summary>
	/// Turns on every collider under the objects tagged "Disable"; DisableClick turns the same set
	/// off.
	/// </summary>
	public void EnableClick()
	{
		foreach(GameObject objDisableClick in m_gDisableClick) 
		{
			Collider[] vcolliders = objDisableClick.GetComponentsInChildren<Collider>();
			foreach(Collider collider in vcolliders)
			{
				collider.GetComponent<Collider>().enabled = true;
			}
		}
	}
	
	public void DisableClick()
	{
		foreach(GameObject objDisableClick in m_gDisableClick) 
		{
			Collider[] vcolliders = objDisableClick.GetComponentsInChildren<Collider>();
			foreach(Collider collider in vcolliders)
			{
				collider.GetComponent<Collider>().enabled = false;
			}
		}
	}
	

	
	/// <summary>
	/// Waits 10 ms, then reads the chips from networkManager and splits them into integer and
	/// fractional parts for display.
	/// </summary>
	IEnumerator GetBalance()
	{
		yield return new WaitForSeconds(10.0f*0.001f);
		double_dBalance = networkManager.DRealChips;
		
		dBalance = (int)double_dBalance;
		fractdBalance = double_dBalance - dBalance;
		balanceLabel.text = string.Empty + string.Format("{0:00.00}",(dBalance+fractdBalance));
		
	}
	
	/// <summary>
	/// Computes the offset that makes the stopwatch seconds plus getTimeValue equal v, and adds it
	/// to networkManager.timeValue. For example, stopwatch 100 with getTimeValue −35 gives 65, so
	/// SetTime(60) adds −5.
	/// </summary>
	private void SetTime(int v)
	{
		correction = v-((int)(NetworkManager.st.ElapsedMilliseconds / 1000)+networkManager.getTimeValue);
		networkManager.timeValue = networkManager.timeValue + correction;
		correction = 0;
	}
	
	/// <summary>
	/// Keyboard shortcuts: D doubles and C clears, but only while the history window is closed.
	/// </summary>
	void Update()
	{
		if(Input.GetKeyDown(KeyCode.D) && !isWindowopend)	
		{
			DoubleBet();
		}
		if(Input.GetKeyDown(KeyCode.C) && !isWindowopend)
		{
			ClearAllBet();
		}
	}
	
	/// <summary>
	/// Main round clock. It recomputes tot on each physics step while networkManager.waitFlag is
	/// set, drives the window colours and button states, and sends the bets once at sendBetsSecond.
	/// </summary>
	void FixedUpdate()
	{
		if(clockRunning && networkManager.waitFlag)
		{
			int v = correction+(int)(NetworkManager.st.ElapsedMilliseconds / 1000);
			networkManager.setTimeValue(v);
			v=correction+(int)(NetworkManager.st.ElapsedMilliseconds / 1000);
			tot = v+networkManager.getTimeValue;
			
			checkNetWork();
			if (totInitFlag) 
			{
				totInitFlag = false;
			}
			else 
			{
				// Exact match on the send second. sentStatusFlag keeps it to one send per round
				// even though several physics steps can fall on the same second.
				if (tot == sendBetsSecond && !sentStatusFlag)
				{
					sendFlag = true;
					sentStatusFlag = true;
					bIsWheelRotating = false;
				}
				
				if (tot == networkManager.Amtimervalue) 
				{
					try {
						totInitFlag = true;
					} catch (Exception ex) {
					}
				}
			}
			
			// Shows a hint at second 0. Repeats from later physics steps in that second are
			// dropped while bMsgDirty is still set.
			if(tot==0)
			{
				if(isRefreshChips)
				{
					ShowAlert("Accept Refresh Amount");
				}
				else if(totalBet > 0 && bIsRebetNSpinOn)
					ShowAlert("Please click on Rebet button");
				else if(betAmt == 0)
				ShowAlert("Please select a Chip before placing bets!");
				else
				ShowAlert("Please Place The Bet");
				
				if(ispaused && totalBet > 0 && !bIsRebetNSpinOn)
				{
					clearButton.SetActive(true);
					doubleButton.SetActive(true);
				}
			}
			// networkManager.totflag is false during betting and is set at second 60, which
			// switches the clock into the spin phase below.
			if(!networkManager.totflag)
			{
				if(tot>=0 && tot<=60)
				{
					// Based on seconds left: more than 25 is green, 11 to 25 is yellow and 10 or
					// fewer is red. For example, tot 40 leaves 20 (yellow) and tot 52 leaves 8
					// (red, bets locked).
					if (60 - tot <= 25 && 60 - tot > 10)
					{
						if(!ButtonHistory.interactable)
							ButtonHistory.interactable = true;
						BetAcceptFlag = true;
						ClockTimer.GetComponent<Image>().color = Color.yellow;
					}
					else if(60 - tot <= 10 )
					{
						// BetAcceptFlag is still true only on the first red step, so results are
						// hidden once rather than every step.
						if(BetAcceptFlag == true)
						{
							HideResult();//HIDE RESULT 10 SEC BEFORE TIMER END !!
						}
						BetAcceptFlag = false;
						ClockTimer.GetComponent<Image>().color = Color.red;
						ButtonHistory.interactable = false;
						
						//Hide History window if open
						if(isWindowopend)
						HideHistory();
						
						//Disable GUI
						if(rebetButton.active)
						rebetButton.SetActive(false);
						
						if(clearButton.active)
						{
							clearButton.SetActive(false);
							doubleButton.SetActive(false);
						}
						
					}
					else
					{
						if(!ButtonHistory.interactable)
							ButtonHistory.interactable = true;
						
						BetAcceptFlag = true;
						ClockTimer.GetComponent<Image>().color = Color.green;
						if(bIsRebetNSpinOn)
						{
							if(!rebetButton.active)
							rebetButton.SetActive(true);
						}
					}
					
					// The ring drains as time passes; tot 15 gives fillAmount 0.75.
					ClockTimer.GetComponent<Image>().fillAmount=1-(tot/60f);
					if((tot == 60))
					{
						networkManager.totflag = true;
						BetAcceptFlag = false;
					}
					TimerLabel.text = "Time Left: "+(60-tot);
				}
			}
			else
			{
				// Spin phase: bets are locked and the clock ring and label are blanked.
				if(tot>60 && tot<=networkManager.Amtimervalue)
				{
					BetAcceptFlag = false ;
					ClockTimer.GetComponent<Image>().color = Color.clear;
					TimerLabel.text = " ";
					ClockTimer.GetComponent<Image>().fillAmount=0;
				}
				// Prepares the next round. checkNclearReBet clears the table if the balance cannot
				// cover the last stake, and a remaining stake switches on rebet mode.
				if(tot>=networkManager.Amtimervalue-1)
				{
					sentStatusFlag = false;
					checkNclearReBet();
					
					if(totalBet > 0)
						bIsRebetNSpinOn = true;
					
					ClockTimer.GetComponent<Image>().fillAmount=0;
				}
			}
			
			if(sendSpin)
			{
				try
				{
					sendSpin = false;	
				}
				catch(Exception ex)
				{
				}
			}
			
			// Sends the bets if they were placed or re-confirmed this round, and otherwise an
			// empty list. If neither bIsRebet nor bIsInitbet is set, the hidden chips from last
			// round are cleared first.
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
							bIsInitbet = false;	
						}
						
						if(totalBet>0)
						{
							SendBetDetails();
						}
						else
						{
							SendEmptyBetDetails();
						}
					}
					else
					{
						ClearAllBetOnTable();
						SendEmptyBetDetails();
					}
					
				}
				catch(Exception ex)
				{
				}
			}

		}
	}
	
	/// <summary>
	/// Runs every physics step; on a lost connection it shows a lasting alert and returns to login
	/// through networkManager.
	/// </summary>
	private void checkNetWork()
	{
		if(!sfxServer.IsConnected)
		{
			showAlertBox("Please Wait Network is not Responding",2);
			networkManager.reLoadLoginScreen();
			
		}
	}
	/// <summary>
	/// Same as checkNetWork but without the connection test; used when an "MR" lacks fields or
	/// repeats a hand id.
	/// </summary>
	private void checkNetWork1()
	{
		showAlertBox("Please Wait Network is not Responding",2);
		networkManager.reLoadLoginScreen();
	}
	/// <summary>
	/// Loads scene 0 after a self-hiding alert.
	/// </summary>
	private void reLoadLoginScreen()
	{
		showAlertBox("ReLogin Again",1);
		Application.LoadLevel(0);
	}
	
	//Validating The List Bet Position and Max min values 
	private bool checkValidness(int bettype, string betpos,int minBet,int maxBet,double betAmt)
	{
		bool isOk = true;
		
		if(totalBet >= maxTotalBetLimit)
		{
			ShowAlert("Max Bet Limit Reached!");
			isOk = false;
		}
		
		if(dBalance <= 0 || betAmt > dBalance)
		{
			ShowAlert("Insufficient Balance To Place Bet");
			isOk = false;
		}
		if(getBetAmtOnPos(bettype,betpos) + betAmt < minBet)
		{
			if(dBalance<minBet){
				ShowAlert("Insufficient Balance To Place Bet");
			}else{
				ShowAlert("Minimum play amount is "+minBet+" "+"Board Bet position");
			}
			
			isOk = false;
		}
		if(getBetAmtOnPos(bettype,betpos) >= maxBet)
		{
			ShowAlert("Maximum play amount is "+maxBet+" "+"Board Bet position");
			isOk = false;
		}
		
		return isOk;
	}
	
	/// <summary>
	/// Sums the stakes of every allBets entry with this type and position; returns 0 when none
	/// match.
	/// </summary>
	private double getBetAmtOnPos(int bettype, string betPos)
	{
		double betAmt = 0;
		SFSObject sfsObj = new SFSObject();
		for(int i = 0; i < allBets.Size(); i++)
		{
			sfsObj = (SFSObject)allBets.GetSFSObject(i);
			if(betPos == sfsObj.GetUtfString(betPosition) && bettype == sfsObj.GetInt(betType))
			{
				betAmt += sfsObj.GetDouble(betAmount);
			}
		}
		return betAmt;
	}
	
	//Check Rebetting is Called in Past
	private bool checkNclearReBet()
	{
		bool retValue = false;
		if(dBalance < prevBetTotal)
		{
			ClearAllBetOnTable();
		}
		else
		{
			retValue = true;
		}
		return retValue;
	}
	
	/// <summary>
	/// Places one chip. A rebet pending from last round is charged or dropped first; the chip is
	/// then trimmed to the balance; and it is either merged into an existing entry for the position
	/// or added as a new chip object and allBets entry.
	/// </summary>
	public override void AddSFSBetObject(int _betType, string _betPos, Vector3 _betPosition, ref Collider _betCollider, int _minBet, int _maxBet)
	{
		if(bIsRebetNSpinOn)
		{
			ShowAlert("Please Click on Rebet button");
			return;
		}
		///Win Label Setting to Blank
		winLabel.text = string.Empty;
		
		if(checkValidness(_betType,_betPos,_minBet,_maxBet,betAmt))
		{
			// The first chip after a spin decides whether last round's bets are kept, charging
			// prevBetTotal again, or were already cleared for lack of balance.
			if(!bIsnewBet)
			{
				if(checkNclearReBet())
				{
					totalBet = prevBetTotal;
					dBalance = dBalance - totalBet;
					bIsRebet = true;
				}
				prevBetTotal = 0;
				bIsnewBet = true;
				bIsRebetNSpinOn = false;
			}
			
			// A chip bigger than the position maximum is refused outright and not reduced.
			double modifiedBetAmt = betAmt;
			if(modifiedBetAmt > _maxBet)
			{
				modifiedBetAmt = _maxBet;
				ShowAlert("Maximum play amount is "+_maxBet+" "+"Board Bet position");
				return;
			}
			
			// A chip bigger than the balance is cut down to the balance if that still beats the
			// minimum. For example, balance 7, chip 10, minBet 2 and empty position: 0 + 7 > 2, so
			// 7 is staked.
			if(modifiedBetAmt > dBalance)
			{
				if(getBetAmtOnPos(_betType,_betPos) + dBalance > _minBet)
				{
					modifiedBetAmt = dBalance;
				}
				else
				{
					ShowAlert("Insufficient balance to play");
					return;	
				}
				
			}
			// Returns true when the position already holds a stake, whether the chip was merged or
			// refused; false means a new entry is needed.
			if(!CheckForOverrideBet (_betPos,_betType, modifiedBetAmt,_maxBet))
			{
				if(totalBet+modifiedBetAmt > maxTotalBetLimit)
				{
					ShowAlert("Will Reach Max Total Bet Limit With This Chip, So Please Choose Another Chip");
					return;
				}
				totalBet += modifiedBetAmt;
				if(totalBet > maxTotalBetLimit)
				{
					modifiedBetAmt = maxTotalBetLimit - (totalBet - modifiedBetAmt);
					totalBet = maxTotalBetLimit;
					bIsTableMaxBetLimit = true;
					ShowAlert("Max Bet Limit Reached!");
				}
				totalBetLabel.text = string.Empty + totalBet.ToString();
				dBalance -= modifiedBetAmt;
				
				//Sound
				GetComponent<AudioSource>().clip = clipSound;
				GetComponent<AudioSource>().Play();
				
				//Balance Calculation
				balanceLabel.text = string.Empty + string.Format("{0:00.00}",(dBalance+fractdBalance));
				
				//Bet object
				Transform chips = Instantiate(ChipObj); //Bet chip gameObject
				chips.parent = GameObject.Find("BetRegion").transform;
				chips.localScale = new Vector3(1.5f,1.5f,1.5f);
				chips.position = _betCollider.bounds.center;
				chips.localEulerAngles=new Vector3(0,0,0);
				
				//Chips Bet Chip Amount!!
				Text chipsAmtLabel = chips.GetComponentInChildren(typeof(Text)) as Text;
				chipsAmtLabel.text = modifiedBetAmt.ToString();
				
				//SFS Objects
				allBetsInfo.Add(new DCGameManager.betInfo(chips,_betCollider,_maxBet,modifiedBetAmt.ToString(),_betType,_betPos));
				SFSObject betDetail = new SFSObject();
				betDetail.PutInt(betType,_betType);
				betDetail.PutUtfString(betPosition,_betPos);
				betDetail.PutDouble(betAmount,modifiedBetAmt);
				betDetail.PutInt(maxbetlimit,_maxBet);
				allBets.AddSFSObject(betDetail);
				if(!clearButton.active)
				{
					clearButton.SetActive(true);
					doubleButton.SetActive(true);
				}
				
			}
		}
	}
	
	
	/// <summary>
	/// Splits the stake evenly over the covered numbers and rounds to 2 places. It is true if any
	/// number would pass STRAIGHTMAX: for example, 100 over 4 numbers is 25 each, and a number
	/// already at 480 reaches 505.
	/// </summary>
	private bool checkMaxBetForStraightBets(int[] betson,double betamt)
	{
		bool islimit = false;
		double betlen = betson.Length;
		double divval = betamt/betlen;
		for(int i=0;i<betson.Length && !islimit;i++)
		{
			double tempval = Utils.getCustomRoundedNumber(doublearrbets[betson[i]],2) + Utils.getCustomRoundedNumber(divval,2) - STRAIGHTMAX;
			if(tempval > 0)
			{
				islimit = true;
			}
		}
		return islimit;
	}
	/// <summary>
	/// Adds the same even share of amt to the tally of each covered number.
	/// </summary>
	private void updateBetamounts(int[] betson,double amt)
	{
		double newamt = amt/betson.Length;
		for(int i=0;i<betson.Length;i++)
		{
			doublearrbets[betson[i]] = doublearrbets[betson[i]] + newamt;
		}
	}
	/// <summary>
	/// Looks for the first entry with this position and type. It refuses the chip if that entry is
	/// at its max, the table is flagged full, or the chip would break the table or position limit.
	/// Otherwise it adds the chip to that entry and updates totals, balance and the chip label.
	/// </summary>
	private bool CheckForOverrideBet(string _betPos,int _betType, double amt,int _maxBet)
	{
		double modifiedBetAmt = 0;
		individualMaxFlag = false;
		totalMaxFlag = false;
		double total =this.totalBet;
		double prevbetamt=0;
		
		SFSObject sfso = new SFSObject();
		for(int i=0;i < this.allBets.Size();i++)
		{
			prevbetamt=0;
			sfso = (SFSObject)allBets.GetSFSObject(i);
			if((_betPos == sfso.GetUtfString(betPosition)) && (_betType == sfso.GetInt(betType)))
			{
				// Exact equality with the position maximum, or the table-wide flag, blocks any
				// further chip here.
				if(sfso.GetDouble(betAmount) == _maxBet || this.bIsTableMaxBetLimit)
				{
					ShowAlert("Max Bet Limit Reached!");
					return(true);
				}
				double tempamt = amt;
				prevbetamt = sfso.GetDouble(betAmount);
				amt += sfso.GetDouble(betAmount);
				// amt now holds the previous stake plus the new chip. For example, 40 already
				// placed plus a 10 chip gives 50. The chip is checked against the table limit
				// together with the current total, and that sum against the position maximum.
				if(tempamt + total > maxTotalBetLimit)
				{
					ShowAlert("Will Reach Total Max Bet Limit With This Chip, So Try With Another Chip!");
					return(true);
				}
				else if(amt > maxTotalBetLimit)
				{
					ShowAlert("Will Reach Max Bet Limit With This Chip, So Try With Another Chip!");
					return(true);
				}
				else if(amt > _maxBet)
				{
					ShowAlert("Will Reach Max Bet Limit With This Chip, So Try With Another Chip!");
					return(true);
					
				}
				
				total += tempamt;
				
				if(total>maxTotalBetLimit)
				{
						if(!individualMaxFlag)
						{
							modifiedBetAmt = _maxBet - (this.totalBet);
							amt = modifiedBetAmt + prevbetamt;
						}
					this.totalBet = maxTotalBetLimit;
					this.bIsTableMaxBetLimit = true;
					totalMaxFlag = true;
				}
				else
				{
					totalBet = total;	
				}
				
				if(individualMaxFlag){ dBalance -= tempamt;}
				else if(totalMaxFlag){ dBalance-=modifiedBetAmt;}
				else{ dBalance-=tempamt;}

				balanceLabel.text = string.Empty + string.Format("{0:00.00}",(dBalance+fractdBalance));
				
				totalBetLabel.text = string.Empty + totalBet.ToString();
				// Index i from allBets is reused for allBetsInfo, so the two lists must stay
				// aligned.
				Transform chipsPlaced = allBetsInfo[i].chipsPlaced;
				Text chipsAmtLabel = chipsPlaced.GetComponentInChildren(typeof(Text)) as Text;
				
				chipsAmtLabel.text = amt.ToString();
				allBets.GetSFSObject(i).PutDouble(betAmount,amt);
				
				//Sound
				GetComponent<AudioSource>().clip = clipSound;
				GetComponent<AudioSource>().Play();
				 return(true);
			}
		}
		return(false);
	}
	/// <summary>
	/// Handles two extension commands: "MR" (spin result) and "refreshChips" (chip top-ups).
	/// </summary>
	protected override void OnGameMoveResponse(BaseEvent evt)
	{
		string cmd = (string)evt.Params["cmd"];
		ISFSObject param = (SFSObject)evt.Params["params"];
		switch(cmd)
		{
		case "MR":
			// Ignores "MR" outside this scene or in any instance other than the one recorded in
			// Start.
			if(!Application.loadedLevelName.Equals(loadLevelLabel)||this.GetHashCode()!=HashId){break;}
			Debug.Log("MR called");
			
			try
			{
				comment = param.GetUtfString("comment").Trim();
			}
			catch(Exception ex)
			{
				checkNetWork1();
			}
			string nInnerwheelresult = string.Empty;
			string nOuterwheelresult = string.Empty;
			try
			{
				nInnerwheelresult =param.GetUtfString("innerwheelresult");
				nOuterwheelresult = param.GetUtfString("outerwheelresult");
			}
			catch(Exception ex)
			{
				checkNetWork1();
			}
			winAmt = param.GetUtfString ("winamount");
			Debug.Log("Result - Outer wheel: "+ nOuterwheelresult+" Inner wheel: "+ nInnerwheelresult+" Win Amount: "+winAmt);
			tempval = double.Parse( winAmt);
			refreshatend = false;
			mrflag = true;
			//wheel stuff
			arrivedBalance = double.Parse(param.GetUtfString("realchips"));
			// The wheels start before the hand id check. A hand id of "0" means no hand was
			// played, so the table is cleared; a repeated id is treated as a dropped connection.
			try
			{
				StartWheelRotation();
				StartRotation(nOuterwheelresult,nInnerwheelresult);
				
				//Check For Connection
				string handid = param.GetUtfString("handid").Trim();
				Debug.Log("MR - Hand id: "+handid);
				if(handid!="0")
				{
					m_sHandID = handid;
					if (handslist.Contains(m_sHandID))
					{
						ShowAlert("Network Disconnected");
						checkNetWork1();
					}
					else
					{
						handslist.AddFirst(m_sHandID);
					}
				}
				else
				{
					m_sHandID = "0";
					ClearAllBetOnTable();
				}
			}
			catch(Exception ex)
			{
			}
			
			clr = false;
			// Forces the clock to second 60 so the spin phase starts in step with the server.
			SetTime(60);
			
			sendSpin = true;
			break;
			
		// At second 60 with a result pending, the new "realchips" is kept as tempDBalance and
		// applied when the wheels stop. Before second 51, or after 60 once a spin has finished,
		// the "refreshAmount" is queued for the player to accept. Messages during seconds 51–59
		// are ignored.
		case "refreshChips":
			if(Application.loadedLevelName == loadLevelLabel)
			{
				if(tot == 60)
				{
						if (mrflag) 
						{
							tempDBalance = param.GetDouble ("realchips");
							isRefreshChips = true;
					}
				}
				else if(tot<51 || tot>60)
				{
					if(tot>60)
					{
						if (refreshatend) 
						{
							isRefreshChips = true;
							if(!isRefreshTaken)
							{
								try
								{
									refreshAmt = param.GetDouble ("refreshAmount");
									strtBlinkRefresh();
									isRefreshTaken = true;
								}
								catch(Exception ex){}
							}
							else
							{
								Double temp = param.GetDouble ("refreshAmount");
								refreshAmt = refreshAmt + temp;
							}
						}
						else if (mrflag)
						{	
							tempDBalance = param.GetDouble ("realchips");
							isRefreshChips = true;
						}
					}
					else
					{
						isRefreshChips = true;
						if(!isRefreshTaken)
						{
							try
							{
								refreshAmt = param.GetDouble ("refreshAmount");
								strtBlinkRefresh();
								isRefreshTaken = true;
							}
							catch(Exception ex){}
						}
						else
						{
							Double temp = param.GetDouble ("refreshAmount");
							refreshAmt = refreshAmt + temp;
						}	
					}
				}
				
			}
			break;


		}
	}
	
	/// <summary>
	/// Sends the whole allBets array under "MDOS" in an "MD" request to the last joined room; this
	/// also clears sendFlag.
	/// </summary>
	public override void SendBetDetails()
	{
		sendFlag = false;
		emptyflag = false;
		SFSObject sfso = new SFSObject();
		sfso.PutSFSArray ("MDOS", allBets);
		sfxServer.Send (new ExtensionRequest ("MD", sfso, sfxServer.LastJoinedRoom));
	}
	
	/// <summary>
	/// Same request with an empty array, sent when nothing is staked.
	/// </summary>
	public void SendEmptyBetDetails()
	{
		sendFlag = false;
		emptyflag = true;
		SFSObject sfso = new SFSObject();
		sfso.PutSFSArray ("MDOS", new SFSArray());
		sfxServer.Send (new ExtensionRequest ("MD", sfso, sfxServer.LastJoinedRoom));
	}
	
	/// <summary>
	/// Adds the text from DCShowResults to the front of pr and shows the first six entries. pr is
	/// the same list that showResults appends to.
	/// </summary>
	private void AppendPrevResult()
	{
		
		if(clr==false)
		{
			//enlist the results to prevresultLabel
			pr.AddFirst(results.presultsLabel);
			previousResultsLabel.text=string.Empty;
			int count =0;
			foreach(string s in pr)
			{
				if(count<6)
				{
					previousResultsLabel.text+= s ;
				}
				count++;
			}
			clr=true;
		}
	}
	
	/// <summary>
	/// Locks the table for the spin. The stake is saved as prevBetTotal, and setting bIsnewBet
	/// false means a later rebet charges it again.
	/// </summary>
	public override void StartWheelRotation()
	{
		sendSpin = false;
		ZoomPositions();
		bIsWheelRotating = true;
		prevBetTotal = totalBet;
		//Disable clear and rebet button
		clearButton.SetActive(false);
		doubleButton.SetActive(false);
		ButtonHistory.interactable = false;
		
		bIsnewBet = false;
		
	}
	/// <summary>
	/// Gives each cursor its target result before the spin coroutine starts, and keeps "outer ,
	/// inner" for the history row.
	/// </summary>
	public void StartRotation(string outer,string inner)
	{
		m_Cursor1.m_sResult = outer;
		m_Cursor2.m_sResult = inner;
		
		StartCoroutine("RotateWheel");
		m_sBallPos = outer + " , "+inner;
	}
	
	/// <summary>
	/// Both wheels spin in opposite directions from 6 degrees per frame, slowing by deltaTime each
	/// frame; with a StopSpeed of 3, this takes about 3 seconds. Constant-speed coroutines then
	/// take over for each wheel.
	/// </summary>
	IEnumerator RotateWheel()
	{
		GetComponent<AudioSource>().clip= SpinSounds;
		GetComponent<AudioSource>().Play ();
		GetComponent<AudioSource>().loop=true;
		Speed = 6f;
		StopRotation = false;
		while(Speed>=StopSpeed)
		{
			Speed-=Time.deltaTime;
			m_gInnerWheel.Rotate(Vector3.up, Speed);
			m_gOuterWheel.Rotate(-Vector3.up, Speed);
			yield return null;
			
		}
		
		StartCoroutine("OuterWheelRotation");
		StartCoroutine("InnerWheelRotation");
		StopRotation=true;
		
	}
	/// <summary>
	/// Spins at 3 degrees per frame until ShowOuterwheelResult is set true, then counts as one
	/// stopped wheel.
	/// </summary>
	IEnumerator OuterWheelRotation(){
		outerwheelspeed = 3f;
		ShowOuterwheelResult = false;
		while(!ShowOuterwheelResult){
			m_gOuterWheel.Rotate(-Vector3.up, outerwheelspeed);
			yield return null;
		}
		CheckIfWheelHasStop();
		
	}
	IEnumerator InnerWheelRotation(){
		innerwheelspeed =3f;
		ShowInnerwheelResult = false;
		while(!ShowInnerwheelResult){
			m_gInnerWheel.Rotate(Vector3.up, innerwheelspeed);
			yield return null;
		}
		CheckIfWheelHasStop();
	}

	

	
	//Chips Bet amt button calls
	void AddChip(int _amt,int _chip){  
		betAmt=_amt;
		if(lastBetChip!=0){
			betChips[(lastBetChip-1)].GetComponent<Button>().interactable=true;
			GameObject g=GameObject.Find(betChips[(lastBetChip-1)].name);
			g.transform.localScale=new Vector3(1f,1f,1f);
		}
		lastBetChip=_chip;
		GameObject G=GameObject.Find(betChips[(lastBetChip-1)].name);
		G.transform.localScale=new Vector3(1.3f,1.3f,1.3f);
		betChips[(lastBetChip-1)].GetComponent<Button>().interactable=false;
		}
	public void AddChip2(){
		AddChip(2,1);
	}
	public void AddChip5(){
		AddChip(5,2);
	}
	public void AddChip10(){
		AddChip(10,3);
	}
	public void AddChip20(){
		AddChip(20,4);
	}
	public void AddChip50(){
		AddChip(50,5);
	}
	public void AddChip100(){
		AddChip(100,6);
	}
	public void AddChip500(){
		AddChip(500,7);
	}
	public void AddChip1k(){
		AddChip(1000,8);
	}
	public void AddChip3k(){
		AddChip(3000,9);
	}

	/// <summary>
	/// Empties allBets from the end and destroys every chip object. The stake is refunded only when
	/// bIsnewBet shows it was taken locally this round; the cleared total is kept in prevBetTotal.
	/// </summary>
	protected override void ClearAllBetOnTable()
	{
		int allBetsSizeNew = allBets.Size()-1;
		while(allBets.Size()!=0)
		{
			allBets.RemoveElementAt(allBetsSizeNew);
			allBetsSizeNew = allBets.Size()-1;
		}
		
		foreach(betInfo bI in allBetsInfo)
		{
			Destroy(bI.chipsPlaced.gameObject);
			bI.betCollider.enabled = true;
		}
		
		allBetsInfo.Clear();
		
		//Balance Calculation
		if(bIsnewBet)
		{
			dBalance += totalBet;
			balanceLabel.text = string.Empty + string.Format("{0:00.00}",(dBalance+fractdBalance));
		}
		prevBetTotal = totalBet;
		totalBet = 0;
		bIsTableMaxBetLimit = false;
		totalBetLabel.text =  string.Empty;
		paidAmt.text = string.Empty;
		winLabel.text = string.Empty;
		
		bIsRebetNSpinOn = false;
		clearButton.SetActive(false);
		doubleButton.SetActive(false);
		//double Bets
		bIsnewBet = true;
		bIsInitbet = true;
		bIsRebet = false;
		rebetButton.SetActive(false);
	}


	
	/// <summary>
	/// Each wheel coroutine calls this once, and the work runs on the second call. It rounds the
	/// win to 2 places, records history if a real hand was played, and applies the server balance
	/// or a pending refresh balance. It hides the chips but keeps the bets so Rebet can restore
	/// them.
	/// </summary>
	public override void CheckIfWheelHasStop()
	{
		numWheelStopMoving++;
		if(numWheelStopMoving >= numWheelCheck)
		{
			numWheelStopMoving = 0;
			AnimationCombineResult();
			double doublewinAmt = double.Parse( winAmt);
			winAmt = Math.Round(doublewinAmt,2)+string.Empty;
			if(doublewinAmt>0)
				ShowTweenLabel (winAmt);
			m_sWon = winAmt;
			if(!m_sHandID.Equals("0"))
			{
				winLabel.text = string.Empty+winAmt;
				hid.text = string.Empty+m_sHandID;
				HistoryContent();
			}
			else
			{
				winLabel.text = string.Empty;
				hid.text = "-----";
			}
			
			if(!isRefreshChips)
			{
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
			showResults();
			balanceLabel.text = string.Empty + string.Format("{0:00.00}",(dBalance+fractdBalance));
			if(allBetsInfo!=null)
			{
				foreach(betInfo bI in allBetsInfo)
				{
					bI.chipsPlaced.gameObject.SetActive(false);
				}
				totalBetLabel.text =  string.Empty;
			}
			bIsWheelRotating = false;

			m_sHandID = string.Empty;
			winAmt = "0";
			mrflag = false;
			refreshatend = true;
		}
	}
	
	/// <summary>
	/// Hides the alert and clears bMsgDirty, which lets the next popup show.
	/// </summary>
	void hideAlertBox()
	{
		alert.text = string.Empty;
		AlertBox.SetActive(false);
		AlertLabel.GetComponent<Text>().text = string.Empty;
		bMsgDirty = false;
	}
	
	/// <summary>
	/// Type 1 hides itself after 1.5 s. Type 2, used for network loss, stays until hideAlertBox is
	/// called, and blocks all other alerts meanwhile.
	/// </summary>
	void showAlertBox(string msg,int type)
	{
		if(bMsgDirty)
		{
			return;
		}
		bMsgDirty = true;
		alert.text = "Alert !";
		AlertBox.SetActive(true);
		AlertLabel.GetComponent<Text>().text = msg;
		if(type == 1)
		StartCoroutine("HideAlert");
	}

	IEnumerator HideAlert()
	{
		yield return new WaitForSeconds(1.5f);
		hideAlertBox();
	}
	
	public void ShowAlert(string label)
	{
		
		showAlertBox(label,1);
	}
	
	/// <summary>
	/// Shows the win amount for 1.5 s; it is skipped if an alert is already up, because they share
	/// bMsgDirty.
	/// </summary>
	void ShowTweenLabel(string label)
	{
		if(bMsgDirty)
		{
			return;
		}
		bMsgDirty = true;
		WinScreen.gameObject.SetActive(true);
		LblWinScreen.text = label;
		StartCoroutine("ResetWinScreen");
	}
	
	IEnumerator ResetWinScreen()
	{
		yield return new WaitForSeconds(1.5f);
		LblWinScreen.text = string.Empty;
		WinScreen.gameObject.SetActive(false);
		bMsgDirty = false;
	}
	
	/// <summary>
	/// Removes the first entry with this type and position. Normally its stake is refunded. If a
	/// rebet is pending, that stake was never taken again, so the rest of the old stake is charged
	/// and rebet mode ends: an old stake of 30 with 10 removed leaves 20 charged.
	/// </summary>
	public void RemoveBet(int _betType, string _betPos)
	{
		SFSObject sfsObj = new SFSObject();
		int betAmtIndex = 0;
		bool foundBetPos = false;
		for(int i = 0; i < allBets.Size(); i++)
		{
			sfsObj = (SFSObject)allBets.GetSFSObject(i);
			if(sfsObj.GetInt(betType) == _betType && sfsObj.GetUtfString(betPosition) == _betPos)
			{
				if(!bIsRebetNSpinOn)
				{
					double betAmt = sfsObj.GetDouble(betAmount);
					totalBet -= betAmt;
					totalBetLabel.text = string.Empty + totalBet;
					dBalance += betAmt;
					balanceLabel.text =string.Empty + string.Format("{0:00.00}",(dBalance+fractdBalance));
				}
				else// to clear rebet and spin before spin
				{
					double betAmt = sfsObj.GetDouble(betAmount);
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
					
					
					totalBetLabel.text =string.Empty + totalBet;
					prevBetTotal = totalBet;
					
				}
				balanceLabel.text =string.Empty + string.Format("{0:00.00}",(dBalance+fractdBalance));
				
				Destroy(allBetsInfo[i].chipsPlaced.gameObject);
				
				
				
				betAmtIndex = i;
				foundBetPos = true;
				break;
			}
		}
		if(foundBetPos)
		{
			// Removes from both lists at the same index so they stay aligned, and lifts the
			// table-full flag.
			allBets.RemoveElementAt(betAmtIndex);
			allBetsInfo.RemoveAt(betAmtIndex);
		    if(bIsTableMaxBetLimit){bIsTableMaxBetLimit = false;}
		}
		try
		{
			if(allBets.Size() <= 0 || allBets == null)
			{
				clearButton.SetActive(false);
				doubleButton.SetActive(false);
			}
		}
		catch(Exception ex)
		{
		}
	}
	
	/// <summary>
	/// Refused while the wheels spin, after bets lock, while a refresh awaits acceptance, or while
	/// a rebet is pending; otherwise it zeroes the straight tallies and clears the table.
	/// </summary>
	public void ClearAllBet()
	{
		if(bIsWheelRotating)
		{
			ShowAlert("Please wait");
			return;
		}
		if(!BetAcceptFlag)
		{
			ShowAlert("No More Play Please");
			return;
		}
		if(isRefreshChips)
		{
			ShowAlert("Accept Refresh Amount");
			return;
		}
		if(bIsRebetNSpinOn)
		{
			ShowAlert("Please Click on Rebet button");
			return;
		}
		initmaxbets();
		ClearAllBetOnTable();
	}
	
	/// <summary>
	/// totalBet still holds last round's stake because the chips were only hidden. Rebet charges
	/// it, shows the chips again and sets bIsRebet so FixedUpdate sends them. If the balance falls
	/// short, the table is cleared instead.
	/// </summary>
	public void Rebet()
	{
		if(!BetAcceptFlag)
		{
			ShowAlert("No More Play Please");
			return;
		}
		if(isRefreshChips)
		{
			ShowAlert("Accept Refresh Amount");
			return;
		}
		if(!bIsWheelRotating)
		{
			if(dBalance - totalBet >= 0)
			{
				dBalance -= totalBet;
				balanceLabel.text = string.Empty + string.Format("{0:00.00}",(dBalance+fractdBalance));
				bIsnewBet = true;
				bIsInitbet = false;
				bIsRebetNSpinOn = false;
				rebetButton.SetActive(false);
				clearButton.SetActive(true);
				doubleButton.SetActive(true);
				
				foreach(betInfo info in allBetsInfo)
				{
					info.chipsPlaced.gameObject.SetActive(true);
				}
				totalBetLabel.text = string.Empty+prevBetTotal;
				bIsRebet = true;
				winLabel.text = string.Empty;
			}
			else
			{
				ShowAlert("Insufficient Balance");
				rebetButton.SetActive(false);
				ClearAllBet();
				hid.text = string.Empty;
				HideResult();
				return;
			}
			hid.text = string.Empty;
			HideResult();
		}
	}
	
	
	//Double bet outside region *
	   public bool isAnyBetReachedMaxBet()
    	{
        	bool isMaxreached = false;
        	SFSObject sfsObj = new SFSObject();
        	for (int i = 0; i < this.allBets.Size() && !isMaxreached; i++)
        	{
			
            	sfsObj = (SFSObject)this.allBets.GetSFSObject(i);
           		double currentBetAmt = sfsObj.GetDouble(betAmount);
           		double betMax = sfsObj.GetInt(maxbetlimit);
            	if (currentBetAmt + currentBetAmt > betMax)
            	{
               		isMaxreached = true;
				this.betLimit=betMax;
            	}
        	}
       		 return isMaxreached;
    }
 	/// <summary>
 	/// True only if every straight tally could be doubled without passing STRAIGHTMAX.
 	/// </summary>
 	private bool canDoubleStraightBets()
 	{
		bool isokay = true;
		for(int i=0;i<this.doublearrbets.Length && isokay;i++)
		{
			if(this.doublearrbets[i]+this.doublearrbets[i] > STRAIGHTMAX)
			{
				isokay = false;
			}
		}
		return isokay;
 	}
	
	/// <summary>
	/// Doubles every entry after a series of guard checks. If last round's stake has not been
	/// charged again (bIsnewBet false), the balance must cover twice totalBet: once for the charge
	/// and once for the doubling.
	/// </summary>
	public void DoubleBet()
	{
		if(bIsWheelRotating)
		{
			ShowAlert("Please wait");
			return;
		}
		if(!BetAcceptFlag)
		{
			ShowAlert("No More Play Please");
			return;
		}
		if(isRefreshChips)
		{
			ShowAlert("Accept Refresh Amount");
			return;
		}
		if(bIsRebetNSpinOn)
		{
			ShowAlert("Please Click on Rebet button");
			return;
		}
		if(!canDoubleStraightBets())
		{
			ShowAlert("Max Straight Bet Reached ");
			return;
		}
		if(this.totalBet+this.totalBet >= this.maxTotalBetLimit)
		{
				ShowAlert("Spot play Reached MaxBet ");
				return;

		}
		if(this.isAnyBetReachedMaxBet())
		{			
			ShowAlert("Spot play is exceeding maximum play amount  "+this.betLimit+" for "+"Board Bets");
			return;
		}
		this.betLimit = 0;
		if((bIsnewBet ? totalBet : totalBet + totalBet) > dBalance)
		{
			ShowAlert ("Insufficient Balance!");
			return;
		}
		if(!bIsWheelRotating)
		{
			if(dBalance - totalBet >= 0 && BetAcceptFlag == true)
			{
				// Charges the old stake first, as Rebet would, so the doubled amount is added on
				// top of a paid stake.
				if(dBalance - totalBet >= 0 && !bIsnewBet)
				{
					dBalance -= totalBet;
					bIsRebet = true;
				}

				bIsnewBet = true;
				bIsRebetNSpinOn = false;
				
				SFSObject sfsObj = new SFSObject();
				for(int i=0;i<allBets.Size();i++)
				{
					sfsObj = (SFSObject)allBets.GetSFSObject(i);
					double currentBetAmt = sfsObj.GetDouble(betAmount);
					
					if(this.totalBet >= this.maxTotalBetLimit)
					{
						return;
					}
					if(currentBetAmt == allBetsInfo[i].maxBet)
					{
						ShowAlert("Max Bet Limit Reached!");
					}
					else
					{
						double tempAmt = currentBetAmt;
						// An entry that would reach its maximum is topped up only to it; 25 with a
						// maximum of 50 becomes 50, adding 25.
						if(currentBetAmt + currentBetAmt >= allBetsInfo[i].maxBet)
						{
							tempAmt = allBetsInfo[i].maxBet - currentBetAmt;
							totalBet += tempAmt;
							currentBetAmt = allBetsInfo[i].maxBet;
							dBalance -= tempAmt;
							if(dBalance < 0)
							{
								return;
							}
							balanceLabel.text = string.Empty + string.Format("{0:00.00}",(dBalance+fractdBalance));
						}
						else
						{
							totalBet += currentBetAmt;
							dBalance -= currentBetAmt;
							if(dBalance < 0)
							{
								return;
							}
							balanceLabel.text = string.Empty + string.Format("{0:00.00}",(dBalance+fractdBalance));
							currentBetAmt += currentBetAmt;
						}
						
						if(totalBet > maxTotalBetLimit)
						{
							currentBetAmt = maxTotalBetLimit - (totalBet - currentBetAmt);
							totalBet = maxTotalBetLimit;
							bIsTableMaxBetLimit = true;
						}
						totalBetLabel.text = string.Empty + totalBet.ToString();
						allBetsInfo[i].chipsPlaced.GetComponentInChildren<Text>().text = currentBetAmt.ToString();
						allBets.GetSFSObject(i).PutDouble(betAmount,currentBetAmt);
					}
				}
				doubleStriaghtBets();
			}
		}
	}
	/// <summary>
	/// Keeps the straight tallies in step with the doubled stakes.
	/// </summary>
	private void doubleStriaghtBets()
	{
		for(int i=0;i<this.doublearrbets.Length;i++)
		{
			this.doublearrbets[i] = this.doublearrbets[i] *2;
		}
	}
	
	
	#region RefreshChips
	/// <summary>
	/// Handler for the refresh button: it accepts the queued amount.
	/// </summary>
	public void RefreshChips()
	{
		stopBlinkRefresh();
		
	}
	private void strtBlinkRefresh()
	{
		RefreshButton.SetActive(true);
		
		StartCoroutine("blinkButton");
	}
	/// <summary>
	/// Credits refreshAmt and re-splits the balance. For example, dBalance 100 with fraction 0.5
	/// plus 20.25 gives 120.75, so dBalance becomes 120 and the fraction 0.75. It also runs
	/// automatically from blinkButton and on resume.
	/// </summary>
	private void stopBlinkRefresh()
	{
		StopCoroutine("blinkButton");
		
		isRefreshChips = false;
		// called from refresh button
		RefreshButton.SetActive(false);
		dBalance += refreshAmt;
		refreshAmt = 0;
		double_dBalance = dBalance+fractdBalance;
		dBalance = (int)double_dBalance;
		fractdBalance = double_dBalance - dBalance;
		balanceLabel.text = string.Empty + string.Format("{0:00.00}",(dBalance+fractdBalance));
		isRefreshTaken = false;
	}
	
	/// <summary>
	/// Swaps the button sprite every 0.4 s. If the player has not accepted by second 50, the
	/// refresh is credited automatically before betting locks.
	/// </summary>
	IEnumerator blinkButton()
	{
		float timer = 0.0f;
		
		timer += Time.deltaTime;
		
		while (timer > 0.0f)
		{
			RefreshButton.GetComponent<Image>().sprite = bingoAtlas.GetSpriteOfName("refresh");
			yield return new WaitForSeconds(400.0f*0.001f);
			RefreshButton.GetComponent<Image>().sprite = bingoAtlas.GetSpriteOfName("refresh2");
			yield return new WaitForSeconds(400.0f*0.001f);
			
			if(tot >= 50 && tot < 60)
			{
				stopBlinkRefresh();
			}
		}
	}
	#endregion
	
	/// <summary>
	/// Leaves the room, asks the server for chips, then removes the response listener so this scene
	/// stops handling results.
	/// </summary>
	public void LevelSelect()
	{
		sfxServer.Send(new LeaveRoomRequest());
		sfxServer.Send(new ExtensionRequest("getchips", new SFSObject()));
		
		reset();
	}
	private void reset()
	{
		sfxServer.RemoveEventListener(SFSEvent.EXTENSION_RESPONSE, OnGameMoveResponse);
	}
	
	
	#region DCGameManager functions
	/// <summary>
	/// These overrides give the base class read access to the chip value, the table-full flag and
	/// the spin state.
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
	#endregion
}
