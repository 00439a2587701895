/*
 * Runs the client side of a timed roulette table with numbers 0 to 18 plus a double zero stored as
 * 19, through a cycle of a 60-second betting countdown followed by a spin. FixedUpdate derives the
 * current second (tot) from NetworkManager's clock each step, colours the timer ring, and at
 * second 54 sends the table's bets to the server through the Sfs2X "MD" extension request.
 * OnGameMoveResponse receives "MR" with the result, balance and hand id, starts the wheel and aims
 * the ball; CheckIfWheelHasStop then settles the win, balance and history. Each placed chip lives
 * in two lists kept at matching indexes: allBets holds the data sent to the server, and
 * allBetsInfo holds the chip object and its collider. doublearrbets spreads each stake over the
 * numbers it covers so a per-number cap can be enforced. The balance is split into an integer
 * dBalance, which the bet arithmetic changes, and a fractional part that is added back only for
 * display.
 */
using UnityEngine;
using System.Collections;
using System;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// Builds on SpAm18TimerGameManager, which supplies allBets, allBetsInfo, totalBet, prevBetTotal,
/// betAmt, maxTotalBetLimit, the Sfs2X connection and the key names used inside each bet object.
/// </summary>
public class SpAm18TimerGameLogic : SpAm18TimerGameManager
{
    // BET TYPES
    const int OTHERBETS = 0;
    const int STRAIGHT = 1;
    const int SPLIT = 2;
    const int STREET = 3;
    const int CORNER = 4;
    const int FIVE = 5;
    const int LINE = 6;
    const int DOZEN = 7;
    const int COLUMN = 8;

    public string num = "0";
    /// <summary>
    /// Win amount as the string received with "MR"; CheckIfWheelHasStop rounds it to two decimals
    /// and then empties it.
    /// </summary>
    private String winAmt = "0";
    /// <summary>
    /// double_dBalance is the full balance, dBalance is its integer part and fractdBalance is the
    /// remainder; for example 250.75 splits into 250 and 0.75, and the label shows their sum.
    /// </summary>
    double double_dBalance = 0;
    double dBalance = 0;
    double fractdBalance = 0;
    public SpAm18TimerBaseRotation innerWheel;
    public SpAm18TimerBaseRotation baseWheel;
    SpAm18TimerShowResults results;
    public GameObject clearButton; //inGame
    public GameObject rebetButton; //inGame
    public GameObject doubleButton; //inGame

    public Text paidAmt; //inGame
    public Text winLabel; //inGame
    public Text previousResultsLabel; //inGame

    public Text balanceLabel;
    public Text playerIDLabel;
    /// <summary>
    /// True while the table holds chips placed fresh this round, as opposed to last round's chips
    /// that have not yet been rebet; the send step in FixedUpdate reads it.
    /// </summary>
    private bool bIsInitbet = true;
    public Text ReloginLabel;
    /// <summary>
    /// Set to false by StartWheelRotation, so that afterwards the chips still on the table count as
    /// last round's and their cost has not yet been taken from dBalance again. Clearing, rebetting,
    /// doubling or placing a chip sets it back to true.
    /// </summary>
    bool bIsnewBet = true;
    /// <summary>
    /// Balance from the "MR" response, held back until the wheel stops so the shown balance does
    /// not change mid-spin.
    /// </summary>
    double arrivedBalance = 0d;

    public Transform ballPosition;
    /// <summary>
    /// Reset at the start of each CheckForOverrideBet call; they pick which amount is deducted when
    /// a stack grows.
    /// </summary>
    bool individualMaxFlag = false;
    bool totalMaxFlag = false;
    public AudioClip clipSound;
    public AudioClip SpinSound;

    private bool emptyflag = true;
    /// <summary>
    /// Captured in Start; StartWheelRotation puts the ball back here before each spin.
    /// </summary>
    protected Vector3 baseBallPosition;
    SpAm18TimerBallSpeedManager ballManager;
    /// <summary>
    /// Incremented by each CheckIfWheelHasStop call and reset to 0 once the stop is handled.
    /// </summary>
    protected int numWheelStopMoving;
    int nInnerWheel;

    double minBetAmount = 2;
    private bool bIsRebet = false;
    /// <summary>
    /// Scene name that responses are checked against, so messages that arrive after another scene
    /// has loaded are ignored.
    /// </summary>
    private string loadLevelLabel = "SpecialAmRoulette18Timer";

    public bool bIsSpAm18TimerRoulette = false;
    /// <summary>
    /// Second of the countdown at which FixedUpdate sends the bets, six seconds before betting
    /// closes at 60.
    /// </summary>
    private int sendBetsSecond = 54;

    /// <summary>
    /// Timer ring image; FixedUpdate sets its colour and its fill from tot.
    /// </summary>
    private GameObject pinkCircle;
    private System.Threading.Timer t;
    /// <summary>
    /// Current second within the round cycle, recomputed from the network clock in every
    /// FixedUpdate.
    /// </summary>
    private float tot;
    private bool sendSpin;
    /// <summary>
    /// Raised when tot reaches sendBetsSecond and consumed later in the same FixedUpdate call,
    /// where SendBetDetails or SendEmptyBetDetails clears it.
    /// </summary>
    private bool sendFlag;

    /// <summary>
    /// Ensures the bets go out only once per round; it is cleared near the end of the spin and when
    /// the app regains focus after a pause.
    /// </summary>
    private bool sentStatusFlag;

    public Text TimerLabel;
    private bool finalRotationFlag;
    /// <summary>
    /// Set when tot reaches Amtimervalue, so the next step skips the send checks once while the
    /// cycle rolls over.
    /// </summary>
    private bool totInitFlag;
    /// <summary>
    /// True only while the countdown accepts bets; exposed through BetAcceptFlag and tested by the
    /// Clear, Rebet and Double actions.
    /// </summary>
    private bool betAcceptFlag;
    /// <summary>
    /// True after a spin while last round's chips are offered for rebet; new chips are refused
    /// until Rebet is pressed or a chip is removed.
    /// </summary>
    private bool bIsRebetNSpinOn;
    /// <summary>
    /// Only one of the history and rules windows is open at a time; this records whether one of
    /// them is.
    /// </summary>
    private bool isWindowopend;

    /// <summary>
    /// Balance from a "refreshChips" message that arrived during the spin, applied in place of
    /// arrivedBalance when the wheel stops.
    /// </summary>
    double tempDBalance;

    /// <summary>
    /// Hash of the instance that ran Start. "MR" is handled only when it matches, so another
    /// instance of this class still subscribed to the same event does nothing.
    /// </summary>
    private static int HashId = -1;

    /// <summary>
    /// True while a chip refresh is pending; history, rules, clear, rebet and double are refused
    /// until it is accepted.
    /// </summary>
    public bool isRefreshChips;
    public GameObject RefreshButton;
    /// <summary>
    /// Refresh amount waiting to be added to the balance; later messages add to it while
    /// isRefreshTaken is set.
    /// </summary>
    private double refreshAmt;
    private bool isRefreshTaken;

    public GameObject m_gRulesWindow;

    GameObject AlertBox;
    GameObject AlertLabel;
    public Text alert;

    GameObject[] m_gDisableClick;
    GameObject[] m_gBetRegion;

    GameObject m_gHistory;

    public Text m_lBallPosLabel;
    public Text m_lPlayLabel;
    public Text m_lWonLabel;
    public Text m_lNoLabel;
    public Text m_lHandIDLabel;
    public string m_sBallPos;
    public string m_sWon;
    public string m_sHandID;
    /// <summary>
    /// Previous results, newest first; AppendPrevResult shows the first five.
    /// </summary>
    private LinkedList<string> pr = new LinkedList<string>();
    /// <summary>
    /// flag is 0 until the first history row, after which rows are separated by a blank line; count
    /// numbers the rows.
    /// </summary>
    private int flag, count;
    /// <summary>
    /// Hand ids already seen, newest first; a repeated id is handled as a network failure.
    /// </summary>
    private LinkedList<string> handslist = new LinkedList<string>();
    /// <summary>
    /// Makes AppendPrevResult add at most one entry per round; "MR" resets it.
    /// </summary>
    private bool clr = false;

    public GameObject m_gBalanceBet;
    public Transform ChipbetPos;

    /// <summary>
    /// Remembers that opening a window hid the clear and double buttons, so closing the window
    /// brings them back.
    /// </summary>
    bool isclearenable;

    /// <summary>
    /// Set by "MR" and cleared when the wheel stops; while it is set, a refresh balance is held in
    /// tempDBalance rather than shown at once.
    /// </summary>
    bool mrflag;
    public Button ButtonHistory;
    public Button ButtonRules;

    public bool isWheelRotating;
    public GameObject m_CUICamera;

    public Text hid;

    public Transform ChipObj;

    /// <summary>
    /// STRAIGHTMAX caps the total stake on any one number, counting every bet that covers it.
    /// </summary>
    double STRAIGHTMAX = 5000, OUTSTRAIGHTMAX = 45000;
    /// <summary>
    /// Stake per number, indexed 0 to 19 with 19 as double zero; a bet's amount is shared evenly
    /// among the numbers getnos returns for it.
    /// </summary>
    double[] doublearrbets = new double[20];
    public Text payoutforstraight;
    public Text payoutforsplit;
    public Text payoutforstreet;
    public Text payoutforcorner;
    public Text payoutfordozen;
    public Text payoutforevenodd;
    public Text payoutforsix;
    public Text payoutforzerofivebets;
    public GameObject otherScript;
    BingoAtlas bingoAtlas;
    public GameObject m_gWheelCam;
    ZoomLatest m_oZoom;
    /// <summary>
    /// clockRunning stops the clock while it is rebuilt after a pause; refreshatend is set when the
    /// wheel stops and cleared by "MR", so a refresh that arrives after the stop goes to the
    /// blinking button.
    /// </summary>
    bool clockRunning = true, refreshatend = false;

    public GameObject m_gUICam;
    bool paused=false;
    bool ispaused = false;
    bool isfocused=false;
    private bool iswheeltime;
    /// <summary>
    /// Wall-clock times at pause and resume; their difference is the idle time added back to the
    /// clock.
    /// </summary>
    private System.DateTime sdt;
    private System.DateTime edt;
    private bool sitIdleSent = false;
    /// <summary>
    /// Seconds of NetworkManager.st recorded when the app paused.
    /// </summary>
    private int pauseElaps;
    private int idleTime;
    private int correction;
    static Dictionary<string, int> lm = new Dictionary<string, int> {
        {"A", 10},
        {"B", 11 },
        {"C",12}
    };

    /// <summary>
    /// Adds one row to the five parallel history columns using the stored ball position, total bet,
    /// win and hand id, then clears the stored values. Every value is preceded by a newline, and
    /// rows after the first also get an extra line so the columns stay aligned.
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
        // Position 19 is shown as "00".
        if (double.Parse(m_sBallPos) == 19)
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
        m_sBallPos = string.Empty;
        m_sWon = string.Empty;
        m_sHandID = string.Empty;
        flag = 1;
    }

    /// <summary>
    /// Opens the history window unless a refresh is pending, closing the rules window first. It
    /// hides the rebet button, or the clear and double buttons, so they cannot be used behind the
    /// window.
    /// </summary>
    public void ShowHistory()
    {
        if (isRefreshChips)
        {
            ShowTweenLabel("Accept Refresh Amount");
            return;
        }
        if (isWindowopend)
        {
            HideRules();
        }
        isWindowopend = true;
        m_gHistory.SetActive(true);
        if (bIsRebetNSpinOn)
        {
            rebetButton.SetActive(false);
        }
        else if (clearButton.active)
        {
            clearButton.SetActive(false);
            doubleButton.SetActive(false);
            isclearenable = true;
        }
    }

    /// <summary>
    /// Reverses ShowHistory: it restores the rebet button while a rebet is pending, or the clear
    /// and double buttons if ShowHistory or ShowRules hid them.
    /// </summary>
    public void HideHistory()
    {
        m_gHistory.SetActive(false);
        if (bIsRebetNSpinOn)
        {
            rebetButton.SetActive(true);
        }
        else if (isclearenable)
        {
            clearButton.SetActive(true);
            doubleButton.SetActive(true);
            isclearenable = false;
        }
        isWindowopend = false;
    }

    /// <summary>
    /// Same as ShowHistory but for the rules window; an open history window is closed first.
    /// </summary>
    public void ShowRules()
    {
        if (isRefreshChips)
        {
            ShowTweenLabel("Accept Refresh Amount");
            return;
        }
        if (isWindowopend)
        {
            HideHistory();
        }
        isWindowopend = true;
        m_gRulesWindow.SetActive(true);
        if (bIsRebetNSpinOn)
        {
            rebetButton.SetActive(false);
        }
        else if (clearButton.active)
        {
            clearButton.SetActive(false);
            doubleButton.SetActive(false);
            isclearenable = true;
        }
    }

    /// <summary>
    /// Same as HideHistory but for the rules window.
    /// </summary>
    public void HideRules()
    {
        m_gRulesWindow.SetActive(false);
        if (bIsRebetNSpinOn)
        {
            rebetButton.SetActive(true);
        }
        else if (isclearenable)
        {
            clearButton.SetActive(true);
            doubleButton.SetActive(true);
            isclearenable = false;
        }
        isWindowopend = false;
    }

    /// <summary>
    /// Returns the integer part only; fractdBalance is not included.
    /// </summary>
    public double getDBalance()
    {
        return dBalance;
    }

    /// <summary>
    /// Sets up the scene: finds the objects used later, subscribes OnGameMoveResponse to extension
    /// responses, creates the empty bet lists, records this instance in HashId, loads the balance
    /// and hides the windows and buttons.
    /// </summary>
    protected override void Start()
    {
        try
        {
            // Requests full screen at the current resolution; if that throws, the resolution is
            // left unchanged.
            UnityEngine.Screen.SetResolution(UnityEngine.Screen.currentResolution.width,UnityEngine.Screen.currentResolution.height, true);
        }
        catch (System.Exception e)
        {
            // by default it will displayed in current screen resolution
        }
        // Keeps the screen awake through the round.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        results = FindObjectOfType(typeof(SpAm18TimerShowResults)) as SpAm18TimerShowResults;
        pinkCircle = GameObject.Find("pink_circle");
        networkManager = GameObject.FindGameObjectWithTag("NetworkManager").GetComponent<NetworkManager>();
        sfxServer = networkManager.SfxServer;
        bingoAtlas = otherScript.GetComponent<BingoAtlas> ();

        // Subscribes before any bets are sent; reset removes this listener again on destroy or
        // level select.
        sfxServer.AddEventListener(Sfs2X.Core.SFSEvent.EXTENSION_RESPONSE, OnGameMoveResponse);

        m_gDisableClick = (GameObject.FindGameObjectsWithTag("Disable"));
        m_gBetRegion = (GameObject.FindGameObjectsWithTag("BetRegion"));

        // GameObject.Find only returns active objects, so the history window is fetched before it
        // is hidden; the alert box below follows the same order.
        m_gHistory = GameObject.Find("HistoryWindow");
        m_gHistory.SetActive(false);


        allBets = new Sfs2X.Entities.Data.SFSArray();

        allBetsInfo = new List<SpAm18TimerGameManager.betInfo>();

        // ballPosition's parent must carry SpAm18TimerBallSpeedManager.
        baseBallPosition = ballPosition.position;
        ballManager = ballPosition.parent.GetComponent<SpAm18TimerBallSpeedManager>();

        maxTotalBetLimit = 1000000;

        bIsSpAm18TimerRoulette = true;

        clearButton.SetActive(false);
        doubleButton.SetActive(false);

        GetComponent<AudioSource>().clip = clipSound;

        playerIDLabel.text = networkManager.userID;

        // From here on, "MR" is handled only by this instance.
        HashId = this.GetHashCode();

        StartCoroutine(GetBalance());

        m_gRulesWindow.SetActive(false);
        RefreshButton.SetActive(false);
        rebetButton.SetActive(false);

        try
        {
            AlertBox=GameObject.Find("AlertBox");
            AlertLabel = GameObject.Find("AlertMsg");
        }
        catch (System.Exception e)
        {
        }
        hideAlertBox();
        initmaxbets();
        ButtonHistory.interactable = true;
        ButtonRules.interactable = true;
        m_oZoom = Camera.main.GetComponent<ZoomLatest>();
        // Every ButtonScript component and every EventTrigger on a Button in the scene is removed,
        // so those components no longer affect the buttons.
        ButtonScript[] scripts = FindObjectsOfType<ButtonScript>();
        Debug.Log("Total button Script:"+scripts.Length);
        foreach (ButtonScript obj in scripts)
        {

            Destroy(obj.GetComponent<ButtonScript>());
        }
        Button[] buttons = FindObjectsOfType<Button>();
        Debug.Log("Total button:" + buttons.Length);
        foreach (Button obj in buttons)
        {
            
            if (obj.gameObject.GetComponent<EventTrigger>())
            {
                Destroy(obj.gameObject.GetComponent<EventTrigger>());
            }
        }
    }
    /// <summary>
    /// Tells the server the player has gone idle, sending "sitidle" with the current second. During
    /// a spin, or from second 60 on, it also leaves the room and sets iswheeltime so the focus
    /// handler rejoins. Otherwise it records the clock and wall time so the countdown can be
    /// rebuilt on return.
    /// </summary>
    void OnApplicationPause(bool pauseStatus)
    {
        paused = pauseStatus;
        Sfs2X.Entities.Data.SFSObject sfsObject = new Sfs2X.Entities.Data.SFSObject();
        // Read as (rotating and paused) or (tot at least 60 and paused).
        if (bIsWheelRotating && paused || tot >= 60 && paused)
        {
            sfsObject.PutInt("clockvalue", (int)tot);

            // Send extension request
            sfxServer.Send(new Sfs2X.Requests.ExtensionRequest("sitidle", sfsObject));
            sfxServer.Send(new Sfs2X.Requests.LeaveRoomRequest());
            iswheeltime = true;
            sitIdleSent = true;
        } else if (paused) {
            pauseElaps = (int)(NetworkManager.st.ElapsedMilliseconds / 1000);
            sdt = System.DateTime.Now;
            // Clear and double are hidden only during the first 50 seconds of betting.
            if (tot < 50)
            {
                clearButton.SetActive(false);
                doubleButton.SetActive(false);
            }
            ButtonHistory.interactable = false;
            ButtonRules.interactable = false;
            sfsObject.PutInt("clockvalue", (int)tot);

            // Send extension request
            sfxServer.Send(new Sfs2X.Requests.ExtensionRequest("sitidle", sfsObject));
            sitIdleSent = true;
        }
    }
    /// <summary>
    /// This undoes what OnApplicationPause set up, and does nothing unless a pause was recorded
    /// (sitIdleSent).
    /// </summary>
    void OnApplicationFocus(bool focusStatus)
    {
        // Runs on both gaining and losing focus; the real work needs isfocused and a prior pause
        // (sitIdleSent).
        isfocused = focusStatus;
        ShowTweenLabel1("\tPlease wait\n ");
        // Paused during a spin: rejoins the last room so the screen is rebuilt from the server,
        // instead of restoring the local clock.
        if (bIsWheelRotating && isfocused && sitIdleSent || iswheeltime && isfocused && sitIdleSent)
        {
            bIsWheelRotating = false;
            // Send extension request
            sfxServer.Send(new Sfs2X.Requests.ExtensionRequest("sitactive", new Sfs2X.Entities.Data.SFSObject()));
            networkManager.LastJoinRoom();
            ShowTweenLabel("\tPlease wait\n refreshing the screen");
            iswheeltime = false;
            sitIdleSent = false;
            
        }
        else if (isfocused && sitIdleSent)
        {
            clockRunning = false;
            edt = System.DateTime.Now;
            idleTime = (int)((edt - sdt).TotalSeconds);
            networkManager.setTimeValue(correction + pauseElaps + idleTime - 1);
            tot = (int)(NetworkManager.st.ElapsedMilliseconds / 1000) + networkManager.getTimeValue;
            clockRunning = true;

            sentStatusFlag = false;
            sfxServer.Send(new Sfs2X.Requests.ExtensionRequest("sitactive", new Sfs2X.Entities.Data.SFSObject()));
            ShowTweenLabel1("\tPlease wait\n ");

            ispaused = true;
            // Back within betting before second 50: if chips are on the table and no rebet is
            // pending, clear and double reappear and bIsRebet makes the send step transmit them;
            // otherwise any pending refresh is accepted.
            if (tot > 0 && tot < 50)
            {

                if (totalBet > 0 && !rebetButton.active)
                {
                    clearButton.SetActive(true);
                    doubleButton.SetActive(true);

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
					if (isRefreshChips) {
						stopBlinkRefresh ();
					}

                }
            }
            // Back during the spin: betting stays closed and a pending refresh is accepted.
            if (tot > 60 && tot < networkManager.Amtimervalue)
            {
                betAcceptFlag = false;
				ispaused = true;
				if (isRefreshChips) {
					stopBlinkRefresh ();
				}
            }
            clockRunning = true;
            sitIdleSent = false;
        }
    }
    /// <summary>
    /// Zeroes every per-number stake total.
    /// </summary>
    void initmaxbets()
    {
        for (int i = 0; i < doublearrbets.Length; i++)
        {
            doublearrbets[i] = 0;
        }
    }
    void hideAlertBox()
    {
        alert.text = string.Empty;
        AlertBox.SetActive(false);
        AlertLabel.GetComponent<Text>().text = string.Empty;
    }
    /// <summary>
    /// Shows msg in the alert box; type 1 hides it after two seconds, and other types leave it up.
    /// </summary>
    void showAlertBox(string msg, int type)
    {
        alert.text = "Alert !";
        AlertBox.SetActive(true);
        AlertLabel.GetComponent<Text>().text = msg;
        if (type == 1)
        {
            StartCoroutine(HideAlert());
        }

    }

    IEnumerator HideAlert()
    {
        yield return new WaitForSeconds(2.0f);
        hideAlertBox();
    } //IEnumerator HideAlert

    /// <summary>
    /// Re-enables the Button components under every "Disable"-tagged object and shows every
    /// "BetRegion" object; DisableClick does the reverse.
    /// </summary>
    public void EnableClick()
    {
        foreach (GameObject _obj in m_gDisableClick)
        {
            Button[] m_Buttons = _obj.GetComponentsInChildren<Button>();
            foreach (var Button_obj in m_Buttons)
            {
                Button_obj.enabled = true;
            }
        }

        foreach (GameObject _obj in m_gBetRegion)
        {
            _obj.SetActive(true);
        }
    }
    public void DisableClick()
    {
        foreach (GameObject _obj in m_gDisableClick)
        {
            Button[] m_Buttons = _obj.GetComponentsInChildren<Button>();
            foreach (var Button_obj in m_Buttons)
            {
                Button_obj.enabled = false;
            }
        }
        foreach (GameObject _obj in m_gBetRegion)
        {
            _obj.SetActive(false);
        }
    }
    /// <summary>
    /// Waits 0.01 s before reading the balance from NetworkManager, then splits it. Format "00.00"
    /// pads to two integer digits, so 5.5 shows as "05.50".
    /// </summary>
    IEnumerator GetBalance()
    {
        yield return new WaitForSeconds(0.01f);
        double_dBalance = networkManager.DRealChips;
        dBalance = (int)double_dBalance;
        fractdBalance = double_dBalance - dBalance;
        balanceLabel.text = "" + string.Format("{0:00.00}", (dBalance + fractdBalance));
    }
    public bool BetAcceptFlag
    {
        get
        {
            return betAcceptFlag;
        }
    }

    /// <summary>
    /// The D and C keys act only while the double or clear button is visible, so they follow the
    /// same rules as the buttons.
    /// </summary>
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.D))// Double Button Pressed
        {
            if (doubleButton.active)
            DoubleBet();
        }
        // Clear Button Pressed
        if (Input.GetKeyDown(KeyCode.C))
        {
            if (clearButton.active)
            ClearAllBet();
        }
    }
    /// <summary>
    /// Shifts networkManager.timeValue by the gap between v and the second the clock shows now, so
    /// the clock reads v. For example, "MR" arriving at a shown 58 with v = 60 shifts it by +2.
    /// correction goes back to 0 so FixedUpdate does not add it a second time.
    /// </summary>
    void setCorrection(int v)
    {
        correction = v-((int)(NetworkManager.st.ElapsedMilliseconds / 1000) + networkManager.getTimeValue);
        networkManager.timeValue =networkManager.timeValue+ correction;
        correction = 0;
    }
    /// <summary>
    /// Drives the round clock. tot is the second within the cycle: 0 to 60 is the betting
    /// countdown, and 60 up to Amtimervalue is the spin. It runs only while clockRunning is set, which is
    /// cleared while the clock is rebuilt after a pause.
    /// </summary>
    void FixedUpdate()
    {
        if (clockRunning && networkManager.waitFlag)
        {
            // The time value is passed to NetworkManager first and then read back, and tot is the
            // elapsed seconds plus that value.
            int ev = (int)(NetworkManager.st.ElapsedMilliseconds / 1000)+correction;
            networkManager.setTimeValue(ev);
            ev= (int)(NetworkManager.st.ElapsedMilliseconds / 1000)+correction;
            tot = ev + networkManager.getTimeValue;
            // Checked on every physics step; a dropped connection shows an alert and returns to
            // the login screen.
            checkNetWork();

            if (baseWheel.getFinalRotationFlag())
            {
                baseWheel.setFinalRotationFlag(false);
            }
            if (totInitFlag)
            {
                totInitFlag = false;
            }
            else { 
                // When tot reaches sendBetsSecond, the bets are sent once. sendFlag is consumed further
                // down in this same step.
                if (tot == sendBetsSecond && !sentStatusFlag)
                {
                    sendFlag = true;
                    sentStatusFlag = true;
                    bIsWheelRotating = false;
                }
                if (tot == networkManager.Amtimervalue)
                {
                    try
                    {
                        totInitFlag = true;
                    }
                    catch (System.Exception e)
                    {
                    }
                }
            }
            // At the start of the countdown it prompts either to rebet or to place bets, and after
            // a pause it brings back clear and double for chips already placed.
            if (tot == 0)
            {
                if (totalBet > 0 && rebetButton.active)
                {
                    ShowTweenLabel("Please click on Rebet button");
                }
                else
                {
                    ShowTweenLabel("Please Place The Bet");
                }
				if (ispaused && totalBet > 0 && !rebetButton.active) {
					clearButton.SetActive (true);
					doubleButton.SetActive (true);
				}
            }
            // totflag false means the betting phase. With 25 down to 11 seconds left the ring is
            // yellow, with 10 or fewer it is red and bets close, otherwise it is green. For
            // example, tot 40 leaves 20 seconds (yellow) and tot 52 leaves 8 (red).
            if (!networkManager.totflag)
            {
                if (tot >= 0 && tot <= 60)
                {
                    if ((60 - tot) <= 25 && (60 - tot) > 10)
                    {
                        if (!ButtonHistory.interactable)
                        {
                            ButtonHistory.interactable = true;
                            ButtonRules.interactable = true;
                        }
                        betAcceptFlag = true;
                        pinkCircle.GetComponent<Image>().color = Color.yellow;
                    }
                    else if ((60 - tot) <= 10)
                    {
                        // The first red step while betting is still open stores the last result
                        // and clears the result display, and the flag stops this from repeating.
                        if (betAcceptFlag)
                        {
                            AppendPrevResult();
                            results.ClearBet();
                        }
                        betAcceptFlag = false;
                        pinkCircle.GetComponent<Image>().color = Color.red;
                        ButtonHistory.interactable = false;
                        ButtonRules.interactable = false;
                        if (isWindowopend)
                        {
                            HideHistory();
                            HideRules();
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
                        pinkCircle.GetComponent<Image>().color = Color.green;
                    }

                    // tot is a float, so tot 30 gives a fill of 0.5.
                    pinkCircle.GetComponent<Image>().fillAmount = 1 - tot / 60;
                    // Second 60 switches to the spin phase and stops accepting bets.
                    if (tot == 60)
                    {
                        networkManager.totflag = true;
                        betAcceptFlag = false;
                    }
                    TimerLabel.text = "Time Left: " + (60 - tot);
                }
            }
            else
            {
                if (tot > 60 && tot <= networkManager.Amtimervalue)
                {
                    betAcceptFlag = false;
                    pinkCircle.GetComponent<Image>().color = Color.clear;
					TimerLabel.text = " ";
                    pinkCircle.GetComponent<Image>().fillAmount = 0;
                }
                // From one second before the cycle ends, the send guard is reset, last round's
                // bets are kept only if the balance covers them, and rebet is offered when chips
                // remain.
                if (tot >= networkManager.Amtimervalue - 1)
                {
                    sentStatusFlag = false;
                    checkNclearReBet();
                    if (totalBet > 0)
                    {
                        rebetButton.SetActive(true);
                        bIsRebetNSpinOn = true;
                    }
                    pinkCircle.GetComponent<Image>().fillAmount = 0;
                }
            }
            if (sendSpin)
            {
                try
                {
                    sendSpin = false;
                }
                catch (System.Exception e)
                {
                }
            }
            // Sends the chips when they are a rebet or a fresh bet and their total is above 0; an
            // empty total sends an empty list. Chips left from last round that were not rebet are
            // cleared and an empty list is sent.
            if (sendFlag)
            {
                try
                {
                     if (bIsRebet || bIsInitbet)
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
                catch (System.Exception e)
                {
                }
            }
        }
    }
    /// <summary>
    /// Shows a lasting alert and returns to login whenever the Sfs2X connection is down.
    /// </summary>
    void checkNetWork()
    {
		if (!sfxServer.IsConnected) {
            showAlertBox("Please Wait Network is not Responding",2);//-Not Connected 
            networkManager.reLoadLoginScreen();
		}
    
    }
    /// <summary>
    /// Same handling as checkNetWork but without the connection test, for failures found while
    /// reading "MR".
    /// </summary>
    void checkNetWork1()
    {
        showAlertBox("Please Wait Network is not Responding",2);//-gave exceptions 
        networkManager.reLoadLoginScreen();
    }
    void reLoadLoginScreen()
    {
        showAlertBox("ReLogin Again",1);
        Application.LoadLevel(0);
    }
    /// <summary>
    /// Runs every check rather than stopping at the first failure; each failing check replaces the
    /// alert text, so the last message is the one shown. For the minimum, the position's existing
    /// stake plus this chip must reach minBet: with minBet 5, a chip of 2 on an empty spot fails,
    /// while 4 already staked plus 2 passes. For the maximum, it fails only if the existing stake
    /// already reaches maxBet; larger chips are trimmed later.
    /// </summary>
    bool checkValidness(int bettype, string betpos, int minBet, int maxBet, double betAmt)
    {
        bool flag = true;
        if (totalBet >= maxTotalBetLimit)
        {
            ShowTweenLabel("Max Bet Limit Reached!");
            flag = false;
        }
        if (dBalance <= 0 || betAmt > dBalance)
        {
            ShowTweenLabel("Insufficient Balance To Place Bet");
            flag = false;
        }
        if (getBetAmtOnPos(bettype, betpos) + betAmt < minBet)
        {
            if (dBalance < minBet)
            {
                ShowTweenLabel("Insufficient Balance To Place Bet");
            }
            else
            {
                ShowTweenLabel("Minimum Bet Amount is :" + minBet);
            }
            flag = false;
        }
        if (getBetAmtOnPos(bettype, betpos) >= maxBet)
        {
            ShowTweenLabel("Maximum Bet Amount is :" + maxBet);
            flag = false;
        }
        return flag;
    }
    /// <summary>
    /// Sums every stake in allBets with this type and position, or returns 0 if there is none.
    /// </summary>
    double getBetAmtOnPos(int bettype, string betPos)
    {
        double amt = 0;
        Sfs2X.Entities.Data.SFSObject temp = new Sfs2X.Entities.Data.SFSObject();

        for (int i = 0; i < allBets.Size(); i++)
        {
            temp = (Sfs2X.Entities.Data.SFSObject)allBets.GetSFSObject(i);
            if ((betPos == temp.GetUtfString(betPosition)) && (bettype ==temp.GetInt( betType)))
            {
                amt += temp.GetDouble(betAmount);
            }
        }
        return amt;
    }

    /// <summary>
    /// Returns true if the balance covers last round's total; otherwise it clears the table and
    /// stores the result, then returns false.
    /// </summary>
    bool checkNclearReBet()
    {
        bool flag = false;
        if (dBalance < prevBetTotal)
        {
            ClearAllBetOnTable();
            AppendPrevResult();
        }
        else
        {
            flag = true;
        }
        return flag;
    }
    /// <summary>
    /// Adds the SFS bet object.
    /// </summary>
    /// <param name="_betPos">Bet position.</param>
    /// <param name="_betPosition">Bet position.</param>
    /// <param name="_betCollider">Bet collider.</param>
    public override void AddSFSBetObject(int _betType, string _betPos, Vector3 _betPosition, ref Collider _betCollider, int _minBet, int _maxBet)
    {
        // Places a chip of betAmt on the given position, or adds it to the existing stack there,
        // after the pending-rebet, per-number cap and validity checks.
        if (bIsRebetNSpinOn)
		{
            ShowTweenLabel("Please Click on Rebet button");
        }
        else if (checkMaxBetForStraightBets(getnos(_betType,int.Parse(_betPos)), betAmt))
        {
            ShowTweenLabel("Max straight bet is "+STRAIGHTMAX);
        }
        else
        {
            if (results.isAnim)
            {
                results.ClearBet();
                AppendPrevResult();
            }
            winLabel.text = string.Empty;
            if (checkValidness(_betType, _betPos, _minBet, _maxBet, betAmt))
            {
                // First chip after a spin: if the balance covers last round's chips they are
                // charged again and marked for sending with the new chip; otherwise
                // checkNclearReBet has already cleared them.
                if (!bIsnewBet)
                {
                    if (checkNclearReBet())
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
                double incAmt = betAmt;

                // Trims the chip to the position's maximum.
                if (incAmt > _maxBet)
                {
                    incAmt = _maxBet;
                    ShowTweenLabel("Max Bet Limit Reached!");
                }
                // If the chip is more than the balance, the rest of the balance is bet instead,
                // but only if it brings the position above _minBet. For example, a balance of 3
                // with a 5 chip on an empty spot with minimum 2 bets 3.
                if (incAmt > dBalance)
                {
                    if ((getBetAmtOnPos(_betType, _betPos) + dBalance) > _minBet)
                    {
                        incAmt = dBalance;
                    }
                    else
                    {
                        ShowTweenLabel("Insufficient balance to play");
                        return;
                    }
                }
                // Returns true when the chip was added to an existing stack or refused, and only
                // an untouched position gets a new chip below.
                if (!CheckForOverrideBet(_betPos, _betType, incAmt, _maxBet))
                {
                    if ((totalBet + incAmt) > maxTotalBetLimit)
                    {
                        ShowTweenLabel("Will Reach Max Total Bet Limit With This Chip, So Please Choose Another Chip");
                        return;
                    }
                    totalBet += incAmt;
                    if (totalBet > maxTotalBetLimit)
                    {                        
                        incAmt = (maxTotalBetLimit - (totalBet - incAmt));
                        totalBet = maxTotalBetLimit;
                        bIsTableMaxBetLimit = true;
                        ShowTweenLabel("Max Bet Limit Reached!");
                    }
                    GetComponent<AudioSource>().clip = clipSound;
                    GetComponent<AudioSource>().Play();
                    totalBetLabel.text="" + totalBet.ToString();

                    dBalance -= incAmt;

                    // Spreads the amount over the covered numbers so the straight cap stays
                    // accurate.
                    int[] updateson = getnos(_betType, int.Parse(_betPos));
                    updateBetamounts(updateson, incAmt);
                    balanceLabel.text="" + string.Format("{0:00.00}", (dBalance + fractdBalance));

                    //Instantiate BetChips here								
						Transform instTemp = Instantiate(ChipObj);
                        instTemp.parent = GameObject.Find("BetRegion").transform;
                    instTemp.localScale = new Vector3(1.5f, 1.5f, 1.5f);
                    instTemp.position = _betCollider.bounds.center;
                    instTemp.localEulerAngles = new Vector3(0, 0, 0);
                    Text TempTxt = instTemp.GetComponentInChildren<Text>();
                    TempTxt.text = incAmt.ToString();
						// Added at the same index as the bet object below; RemoveBet, DoubleBet
						// and CheckForOverrideBet rely on both lists matching index for index.
						allBetsInfo.Add(new betInfo(instTemp, _betCollider, _maxBet));

                    Sfs2X.Entities.Data.SFSObject tmpObj = new Sfs2X.Entities.Data.SFSObject();
                    tmpObj.PutInt(betType, _betType);
                    tmpObj.PutUtfString(betPosition, _betPos);
                    tmpObj.PutDouble(betAmount, incAmt);
                    tmpObj.PutInt(maxbetlimit, _maxBet);
                    allBets.AddSFSObject(tmpObj);
                    if (!clearButton.active)
                    {
                        clearButton.SetActive(true);
                        doubleButton.SetActive(true);
                    }

                }
            }
        }
    }

    /// <summary>
    /// Shares betamt evenly over the covered numbers and returns true if any number would pass
    /// STRAIGHTMAX, with both amounts rounded to two decimals. For example, a 1000 corner adds 250
    /// to each of four numbers, so a number already holding 4800 reaches 5050 and the bet is
    /// refused.
    /// </summary>
    private bool checkMaxBetForStraightBets(int[] betson,double betamt)
    {
        bool flag = false;
        double amt,tempLength;
        tempLength = (betson.Length);
        amt = (betamt / tempLength);
        for (int i = 0; i < betson.Length&&!flag; i++)
        {
            double val = Utils.getCustomRoundedNumber(doublearrbets[betson[i]],2) + Utils.getCustomRoundedNumber(amt,2) - STRAIGHTMAX;
            if (val > 0)
            {
                flag = true;
            }
        }
        return flag;
    }

    /// <summary>
    /// Adds an even share to each covered number; 10 on a split adds 5 to each of its two numbers.
    /// </summary>
    private void updateBetamounts(int[] betson, double amt)
    {
        double val = amt / betson.Length;
        for (int i = 0; i < betson.Length; i++)
        {
            doublearrbets[betson[i]] += val;
        }
    }



    /// <summary>
    /// Looks for the first existing stake with the same position and type. If there is none it
    /// returns false, so the caller creates a new chip. If there is one it either refuses,
    /// returning true with an alert when the stack is at its maximum, the table limit is flagged,
    /// or the new total would break the per-position or table limit, or it grows the stack and
    /// returns true. For example, a stack of 10 with a 5 chip and a maximum of 50 becomes 15.
    /// </summary>
    private bool CheckForOverrideBet(string _betPos,int _betType, double amt, int _maxBet)
    {
        double tempAmtHolder = 0;
        individualMaxFlag = false;
        totalMaxFlag = false;
        double tempotalBetHolder = totalBet;
        double holdAmount = 0;
        Sfs2X.Entities.Data.SFSObject tempObj = new Sfs2X.Entities.Data.SFSObject();
        for (int i = 0; i < allBets.Size(); i++)
        {
            holdAmount = 0;
            tempObj = (Sfs2X.Entities.Data.SFSObject)allBets.GetSFSObject(i);
            if ((_betPos == (tempObj.GetUtfString(betPosition))) && (_betType == (tempObj.GetInt(betType))))
            {
                if ((tempObj.GetDouble(betAmount) == _maxBet || bIsTableMaxBetLimit))
                {
                    ShowTweenLabel("Max Bet Limit Reached!");
                    return true;
                }
                double tempAmt = amt;
                holdAmount = tempObj.GetDouble(betAmount);
                amt += tempObj.GetDouble(betAmount);
                if ((tempAmt + tempotalBetHolder) > maxTotalBetLimit)
                {
                    ShowTweenLabel("Will Reach Total Max Bet Limit With This Chip, So Try With Another Chip!");
                    return true;
                }
                if (amt > maxTotalBetLimit)
                {
                    ShowTweenLabel("Will Reach Max Bet Limit With This Chip, So Try With Another Chip!");
                    return true;
                }
                if (amt > _maxBet)
                {
                    ShowTweenLabel("Will Reach Max Bet Limit With This Chip, So Try With Another Chip!");
                    return true;
                }
                tempotalBetHolder += tempAmt;
                if (tempotalBetHolder > maxTotalBetLimit)
                {
                    if (!individualMaxFlag)
                    {
                        tempAmtHolder = _maxBet - totalBet;
                        amt = tempAmtHolder + holdAmount;
                    }
                    ShowTweenLabel("amt"+amt+"TempAmt"+tempAmt+"totalBet"+totalBet+"holdAmount"+holdAmount);
                    totalBet = maxTotalBetLimit;
                    bIsTableMaxBetLimit = true;
                    totalMaxFlag = true;
                }
                else
                {
                    totalBet = tempotalBetHolder;
                }
                // Deducts the amount actually added from the balance and from the per-number
                // totals.
                if (individualMaxFlag)
                {
                    dBalance -= tempAmt;
                    int[] updateson = getnos(_betType, int.Parse(_betPos));
                    updateBetamounts(updateson, tempAmt);
                }
                else if (totalMaxFlag)
                {
                    dBalance -= tempAmtHolder;
                    int[] updateson = getnos(_betType, int.Parse(_betPos));
                    updateBetamounts(updateson, tempAmtHolder);
                }
                else
                {
                    dBalance -= tempAmt;
                    int[] updateson = getnos(_betType, int.Parse(_betPos));
                    updateBetamounts(updateson, tempAmt);
                }
                balanceLabel.text="" + string.Format("{0:00.00}", (dBalance + fractdBalance));
                totalBetLabel.text="" + totalBet.ToString();

                //Update chips already placed at the respective pos
                Transform tempChip = allBetsInfo[i].chipsPlaced;
                Text tempText = tempChip.GetComponentInChildren<Text>();
                tempText.text = amt.ToString();
                allBets.GetSFSObject(i).PutDouble(betAmount, amt);
                GetComponent<AudioSource>().clip = clipSound;
                GetComponent<AudioSource>().Play();
                return true;
            }
        }
        return false;
    }

    //Receive move from Server
    protected override void OnGameMoveResponse(Sfs2X.Core.BaseEvent evt)
    {
        // Get command data
        string cmd = (string)evt.Params["cmd"];
        // Sfs2X extension responses: "MR" delivers the spin result, and "refreshChips" delivers a
        // balance top-up.
        Sfs2X.Entities.Data.ISFSObject data = (Sfs2X.Entities.Data.SFSObject)evt.Params["params"];

        // Is it a move cmd?
        switch (cmd)
        {

            case "MR":
                // Handled only in this game's scene and by the instance recorded in Start.
                if ((Application.loadedLevelName == loadLevelLabel) && (this.GetHashCode() == HashId))
                {
                    // The wheel starts turning before the result is read; failures while reading
                    // or applying the result go to the network failure alert.
                    StartWheelRotation();

                    //Winning Numbers
                    string res = string.Empty;
                    try {
                        res = data.GetUtfString("result");
                    }
                    catch(Exception e) {
                        checkNetWork1(); 
                    }
                    try{                
                    DestFinalWheelPosition(res,string.Empty,string.Empty);
                    }
                    catch(Exception e) {
                        checkNetWork1(); 
                    }
                    res = string.Empty;

                    // Winning Balance
                    winAmt = data.GetUtfString("winamount");

                    refreshatend = false;
                    mrflag = true;
                    // The new balance is kept until CheckIfWheelHasStop so the shown balance does
                    // not change mid-spin.
                    arrivedBalance = double.Parse(data.GetUtfString("realchips"));

                    try
                    {
                        string handid = data.GetUtfString("handid").Trim();
                        // Hand id "0" means this round is not written to history and no hand id is
                        // shown. A hand id seen before is reported as a disconnection; a new one
                        // is prepended to handslist.
                        if ((handid)!="0")
                        {
                            m_sHandID = handid;
                            if (handslist.Contains(m_sHandID.Trim())){
                                ShowTweenLabel("Network Disconnected");
                                checkNetWork1();
                            }
                            else{
                                handslist.AddFirst(m_sHandID.Trim());
                            }
                        }
                        else
                        {
                            m_sHandID = "0";
                        }
                    }
                    catch (Exception e)
                    {
                    }
					// Sets the clock to second 60 when the result arrives.
					setCorrection (60);       
					sendSpin = true;


                }
                // Lets AppendPrevResult add this round's result.
                clr = false;
                break;

            case "refreshChips":
                if (Application.loadedLevelName == loadLevelLabel)
                {
                    // At second 60, after a result, the refreshed balance is held in tempDBalance
                    // to replace the "MR" balance when the wheel stops.
                    if (tot == 60)
                    {
                        if (mrflag)
                        {
                            tempDBalance = data.GetDouble("realchips");
                            isRefreshChips = true;
                        }
                    }
                    else if (tot < 51 || tot > 60)
                    {
                        if (tot > 60)
                        {
                            if (refreshatend)
                            {
                                isRefreshChips = true;
                                if (!isRefreshTaken)
                                {
                                    try
                                    {
                                        refreshAmt = data.GetDouble("refreshAmount");
                                        strtBlinkRefresh();
                                        isRefreshTaken = true;
                                    }
                                    catch (Exception e)
                                    {
                                    }
                                }
                                else
                                {
                                    double addAmt = data.GetDouble("refreshAmount");
                                    refreshAmt += addAmt;
                                }
                            }
                            else if (mrflag)
                            {
                                tempDBalance = data.GetDouble("realchips");
                                isRefreshChips = true;
                            }
                        }
                        else
                        {
                            isRefreshChips = true;
                            if (!isRefreshTaken)
                            {
                                try
                                {
                                    refreshAmt = data.GetDouble("refreshAmount");
                                    strtBlinkRefresh();
                                    isRefreshTaken = true;
                                }
                                catch (Exception e)
                                {
                                }
                            }
                            else
                            {
                                double addAmt = data.GetDouble("refreshAmount");
                                refreshAmt += addAmt;
                            }
                        }
                    }
                }
                break;

        }
    }
    /// <summary>
    /// Sends the whole allBets array under "MDOS" in an "MD" request to the last joined room, and
    /// clears sendFlag so it is sent only once.
    /// </summary>
    public override void SendBetDetails()
    {
        sendFlag = false;
        emptyflag = false;
        Sfs2X.Entities.Data.SFSObject tempObj = new Sfs2X.Entities.Data.SFSObject();
        tempObj.PutSFSArray("MDOS", allBets);
        sfxServer.Send(new Sfs2X.Requests.ExtensionRequest("MD", tempObj, sfxServer.LastJoinedRoom));
    }
    /// <summary>
    /// Sends the same request with an empty array, meaning no bets this round.
    /// </summary>
    public void SendEmptyBetDetails()
    {
        sendFlag = false;
        emptyflag = true;
        Sfs2X.Entities.Data.SFSObject tempObj = new Sfs2X.Entities.Data.SFSObject();
        tempObj.PutSFSArray("MDOS", new Sfs2X.Entities.Data.SFSArray());
        sfxServer.Send(new Sfs2X.Requests.ExtensionRequest("MD", tempObj, sfxServer.LastJoinedRoom));
    }
    /// <summary>
    /// Only r1Pos is used. Its number becomes the inner wheel's result and the ball's target, and
    /// the string is kept for the history row.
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
    /// Once per round, prepends the latest result and redraws the label from the five newest
    /// entries, so after seven rounds only the last five are shown. It also clears the hand id and
    /// win labels.
    /// </summary>
    private void AppendPrevResult()
    {
        if (!clr)
        {
            pr.AddFirst(results.previewsResult);
            previousResultsLabel.text = string.Empty;
            int j = 0;
            foreach (string s in pr)
            {
                if (j < 5)
                {
                    previousResultsLabel.text = previousResultsLabel.text + s;
                    j++;
                }
            }
            hid.text = string.Empty;
			winLabel.text = string.Empty;
            clr = true;
        }
    }
    /// <summary>
    /// Resets the ball to its starting pose before adding velocity, starts the looping spin sound
    /// and turns the wheel. It saves totalBet as prevBetTotal, hides the bet buttons and marks the
    /// table's chips as last round's.
    /// </summary>
    public override void StartWheelRotation()
    {
        sendSpin = false;
        GetComponent<SpAm18TimerCloseCam>().m_bGetBallPos = false;
        SpAm18TimerBaseRotation.m_bkeepRotating = false;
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
    /// Selects the 2 chip. lastBetChip is a 1-based index into betChips, with 0 meaning none
    /// selected. The previous chip goes back to normal size and becomes clickable again, and the
    /// chosen one is enlarged to 1.3 and made unclickable. The other AddChip methods follow the
    /// same pattern with their own value and slot.
    /// </summary>
    public void AddChip2()
    {
        betAmt = 2;
        if (lastBetChip != 0)
        {
            betChips[(lastBetChip - 1)].interactable = true;
            GameObject t = GameObject.Find(betChips[(lastBetChip - 1)].name);
            t.transform.localScale = new Vector3(1f, 1f, 1f);
            lastBetChip = 1;
            GameObject temp = GameObject.Find(betChips[(lastBetChip - 1)].name);
            temp.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
            betChips[(lastBetChip - 1)].interactable = false;
        }
        else
        {
            lastBetChip = 1;
            GameObject temp = GameObject.Find(betChips[(lastBetChip - 1)].name);
            temp.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
            betChips[(lastBetChip - 1)].interactable = false;
        }
    }
    /// <summary>
    /// Selects the 5 chip, slot 2.
    /// </summary>
    public void AddChip5()
    {
        betAmt = 5;
        if (lastBetChip != 0)
        {
            betChips[(lastBetChip - 1)].interactable = true;
            GameObject t = GameObject.Find(betChips[(lastBetChip - 1)].name);
            t.transform.localScale = new Vector3(1f, 1f, 1f);
            lastBetChip = 2;
            GameObject temp = GameObject.Find(betChips[(lastBetChip - 1)].name);
            temp.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
            betChips[(lastBetChip - 1)].interactable = false;
        }
        else
        {

            lastBetChip = 2;
            GameObject temp = GameObject.Find(betChips[(lastBetChip - 1)].name);
            temp.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
            betChips[(lastBetChip - 1)].interactable = false;
        }
    }
    /// <summary>
    /// Selects the 10 chip, slot 3.
    /// </summary>
    public void AddChip10()
    {
        betAmt = 10;
        if (lastBetChip != 0)
        {
            GameObject t = GameObject.Find(betChips[(lastBetChip - 1)].name);
            betChips[(lastBetChip - 1)].interactable = true;
            t.transform.localScale = new Vector3(1f, 1f, 1f);
            lastBetChip = 3;
            GameObject temp = GameObject.Find(betChips[(lastBetChip - 1)].name);
            temp.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
            betChips[(lastBetChip - 1)].interactable = false;
        }
        else
        {
            lastBetChip = 3;

            GameObject temp = GameObject.Find(betChips[(lastBetChip - 1)].name);
            temp.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
            betChips[(lastBetChip - 1)].interactable = false;
        }
    }
    /// <summary>
    /// Selects the 50 chip, slot 4.
    /// </summary>
    public void AddChip50()
    {
        betAmt = 50;
        if (lastBetChip != 0)
        {
            betChips[(lastBetChip - 1)].interactable = true;
            GameObject t = GameObject.Find(betChips[(lastBetChip - 1)].name);
            t.transform.localScale = new Vector3(1f, 1f, 1f);
            lastBetChip = 4;
            GameObject temp = GameObject.Find(betChips[(lastBetChip - 1)].name);
            temp.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
            betChips[(lastBetChip - 1)].interactable = false;
        }
        else
        {
            lastBetChip = 4;
            GameObject temp = GameObject.Find(betChips[(lastBetChip - 1)].name);
            temp.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
            betChips[(lastBetChip - 1)].interactable = false;
        }
    }
    /// <summary>
    /// Selects the 100 chip, slot 5.
    /// </summary>
    public void AddChip100()
    {

        betAmt = 100;
        if (lastBetChip != 0)
        {
            betChips[(lastBetChip - 1)].interactable = true;
            GameObject t = GameObject.Find(betChips[(lastBetChip - 1)].name);
            t.transform.localScale = new Vector3(1f, 1f, 1f);
            lastBetChip = 5;
            GameObject temp = GameObject.Find(betChips[(lastBetChip - 1)].name);
            temp.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
            betChips[(lastBetChip - 1)].interactable = false;
        }
        else
        {
            lastBetChip = 5;
            GameObject temp = GameObject.Find(betChips[(lastBetChip - 1)].name);
            temp.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
            betChips[(lastBetChip - 1)].interactable = false;
        }
    }
    /// <summary>
    /// Selects the 500 chip, slot 6.
    /// </summary>
    public void AddChip500()
    {

        betAmt = 500;
        if (lastBetChip != 0)
        {
            betChips[(lastBetChip - 1)].interactable = true;
            GameObject t = GameObject.Find(betChips[(lastBetChip - 1)].name);
            t.transform.localScale = new Vector3(1f, 1f, 1f);
            lastBetChip = 6;
            GameObject temp = GameObject.Find(betChips[(lastBetChip - 1)].name);
            temp.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
            betChips[(lastBetChip - 1)].interactable = false;
        }
        else
        {
            lastBetChip = 6;
            GameObject temp = GameObject.Find(betChips[(lastBetChip - 1)].name);
            temp.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
            betChips[(lastBetChip - 1)].interactable = false;
        }
    }
    /// <summary>
    /// Selects the 1000 chip, slot 7.
    /// </summary>
    public void AddChip1k()
    {
        betAmt = 1000;
        if (lastBetChip != 0)
        {
            betChips[(lastBetChip - 1)].interactable = true;
            GameObject t = GameObject.Find(betChips[(lastBetChip - 1)].name);
            t.transform.localScale = new Vector3(1f, 1f, 1f);
            lastBetChip = 7;
            GameObject temp = GameObject.Find(betChips[(lastBetChip - 1)].name);
            temp.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
            betChips[(lastBetChip - 1)].interactable = false;
        }
        else
        {
            lastBetChip = 7;
            GameObject temp = GameObject.Find(betChips[(lastBetChip - 1)].name);
            temp.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
            betChips[(lastBetChip - 1)].interactable = false;
        }
    }
    /// <summary>
    /// Selects the 3000 chip, slot 8.
    /// </summary>
    public void AddChip3k()
    {
        betAmt = 3000;
        if (lastBetChip != 0)
        {
            betChips[(lastBetChip - 1)].interactable = true;
            GameObject t = GameObject.Find(betChips[(lastBetChip - 1)].name);
            t.transform.localScale = new Vector3(1f, 1f, 1f);
            lastBetChip = 8;
            GameObject temp = GameObject.Find(betChips[(lastBetChip - 1)].name);
            temp.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
            betChips[(lastBetChip - 1)].interactable = false;
        }
        else
        {
            lastBetChip = 8;
            GameObject temp = GameObject.Find(betChips[(lastBetChip - 1)].name);
            temp.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
            betChips[(lastBetChip - 1)].interactable = false;
        }
    }

    /// <summary>
    /// Empties allBets from the end, destroys every chip and re-enables its collider, then resets
    /// totals, labels and round flags.
    /// </summary>
    protected override void ClearAllBetOnTable()
    {
        int j = allBets.Size() - 1;
        while (allBets.Size() != 0)
        {
            allBets.RemoveElementAt(j);
            j = allBets.Size() - 1;
        }
        foreach (betInfo _betInfo in allBetsInfo)
        {
            Destroy(_betInfo.chipsPlaced.gameObject);
            _betInfo.betCollider.enabled = true;
        }
        allBetsInfo.Clear();
        // Refunds totalBet only when the chips were charged this round; last round's chips were
        // not charged again, so there is nothing to return.
        if (bIsnewBet ) {
            dBalance += totalBet;
            balanceLabel.text="" + string.Format("{0:00.00}", (dBalance + fractdBalance));
        }
        // The cleared total is kept as prevBetTotal.
        prevBetTotal = totalBet;
        totalBet = 0;
        bIsTableMaxBetLimit = false;
        totalBetLabel.text = string.Empty;
        paidAmt.text = string.Empty;
        winLabel.text = string.Empty;
        results.ClearBet();
        bIsRebetNSpinOn = false;
        clearButton.SetActive(false);
        doubleButton.SetActive(false);
        bIsnewBet = true;
        bIsInitbet = true;
        bIsRebet = false;
        rebetButton.SetActive(false);
        initmaxbets();

    }

    #region BaseFuntions
    /// <summary>
    /// Called when the wheel stops. Because numWheelSTop is 0, each call goes on to handle the
    /// stop: it moves the close camera, records the win and hand id, and sets the balance from
    /// "MR", or from a refresh that arrived during the spin.
    /// </summary>
    public override void CheckIfWheelHasStop()
    {
        numWheelStopMoving++;
        int numWheelSTop = 0;
        if (numWheelStopMoving >= numWheelSTop)
        {
            if (bIsSpAm18TimerRoulette)
            {
                GetComponent<SpAm18TimerCloseCam>().SetCamPosition();
            }
            numWheelStopMoving = 0;
            // The win is rounded to 2 decimals for display and history. For example, "12.346" is
            // stored as "12.35".
            double win = double.Parse(winAmt);
            winAmt = Math.Round(win, 2) + "";
            m_sWon = winAmt;
            // Hand id "0" skips the history row and shows dashes.
            if(!m_sHandID.Equals("0")){
                winLabel.text = string.Empty + winAmt;
                hid.text = string.Empty + m_sHandID;
                HistoryContent();
            }else {
                winLabel.text = string.Empty;
                hid.text = "-----";
            }
            if (!isRefreshChips)
            {
                double_dBalance = arrivedBalance;
                dBalance = (int)double_dBalance;
                fractdBalance = double_dBalance - dBalance;
            }
            else {
                isRefreshChips = false;
                double_dBalance = tempDBalance;
                dBalance = (int)double_dBalance;
                fractdBalance = double_dBalance - dBalance;
                tempDBalance = 0;
            }
            balanceLabel.text="" + string.Format("{0:00.00}", (dBalance + fractdBalance));

            // Chips are hidden but stay in allBetsInfo, so Rebet can show them again.
            if (allBetsInfo != null)
            {
                foreach (betInfo _betInfo in allBetsInfo)
                {
                    _betInfo.chipsPlaced.gameObject.SetActive(false);
                }
                totalBetLabel.text=string.Empty;
            }
            bIsWheelRotating = false;
            isWheelRotating = false;
            mrflag = false;
            // A refresh that arrives from now on uses the refresh button instead of waiting for a
            // stop.
            refreshatend = true;
            winAmt = string.Empty;
        }
    }

    /// <summary>
    /// Shows label in the alert box and hides it after two seconds.
    /// </summary>
    public void ShowTweenLabel(string label) {
        showAlertBox(label,1);
    }

    public void ShowTweenLabel1(string label)
    {
        alert.text = "Alert !";
        AlertBox.SetActive(true);
        AlertLabel.GetComponent<Text>().text = label;

        StartCoroutine(HideAlert());

    }

    /// <summary>
    /// Removes the first stake matching the type and position, then drops the same index from both
    /// lists, destroys the chip and lifts the table-limit flag.
    /// </summary>
    public void RemoveBet(int _betType, string _betPos)
    {
        Sfs2X.Entities.Data.SFSObject tmpObj = new Sfs2X.Entities.Data.SFSObject();
        int index = 0;
        bool flag = false;
        for (int i = 0; i < allBets.Size(); i++)
        {
            tmpObj = (Sfs2X.Entities.Data.SFSObject)allBets.GetSFSObject(i);
            if ((tmpObj.GetInt(betType)== _betType) && (tmpObj.GetUtfString(betPosition)== _betPos))
            {
                // During betting the stake is refunded to the balance.
                if (!bIsRebetNSpinOn)
                {
                    double tmpAmt = tmpObj.GetDouble(betAmount);
					int[] updateson = getnos(_betType, int.Parse(_betPos)); 
                    clearBetamountsArray(updateson, tmpAmt);
                    totalBet -= tmpAmt;
                    totalBetLabel.text="" + totalBet;
                    dBalance += tmpAmt;
                    balanceLabel.text="" + string.Format("{0:00.00}", (dBalance + fractdBalance));
                }
                else
                {
                    double tmpAmt = tmpObj.GetDouble(betAmount);
					int[] updateson = getnos(_betType, int.Parse(_betPos)); 
                    clearBetamountsArray(updateson, tmpAmt);
                    totalBet -= tmpAmt;
                    if (!bIsnewBet)
                    {

                        prevBetTotal = 0;
                        dBalance = dBalance - totalBet;
                        bIsnewBet = true;
                        bIsRebetNSpinOn = false;
                        bIsRebet = true;
                        rebetButton.SetActive(false);
                    }
                    totalBetLabel.text="" + totalBet;
                    prevBetTotal = totalBet;
                }
                balanceLabel.text="" + string.Format("{0:00.00}", (dBalance + fractdBalance));
                Destroy(allBetsInfo[i].chipsPlaced.gameObject);
                index = i;
                flag = true;
                break;
            }
        }
        if (flag)
        {
            allBets.RemoveElementAt(index);
            allBetsInfo.RemoveAt(index);
            if (bIsTableMaxBetLimit)
            {
                bIsTableMaxBetLimit = false;
            }
        }
        try
        {
            // Hides clear and double once the table is empty.
            if ((allBets.Size() <= 0) || (allBets == null))
            {
                clearButton.SetActive(false);
                doubleButton.SetActive(false);
            }
        }
        catch (Exception e)
        {
        }
    }

    /// <summary>
    /// Raises the clear all bets on table event.
    /// </summary>
    public void ClearAllBet()
    {
        // Clear Button Pressed        
        if (isWheelRotating)
        {
            ShowTweenLabel("Please wait");
        }
        else if (isRefreshChips)
        {
            ShowTweenLabel("Accept Refresh Amount");
        }
        else {

            if (!bIsWheelRotating && BetAcceptFlag)
            {
                initmaxbets();
                AppendPrevResult();
                ClearAllBetOnTable();
            }
            else if (!BetAcceptFlag)
            {
                ShowTweenLabel("No More Play Please");
            }
        }
    }

    /// <summary>
    /// Animates the chip clear.
    /// </summary>
    private void AnimateChipClear()
    {
        StartCoroutine("WaitAndClear");
    }

    private void RestorePreviousResults()
    {
        previousResultsLabel.text = string.Empty;
    }

    /// <summary>
    /// Waits the and clear.
    /// </summary>
    /// <returns>The and clear.</returns>
    IEnumerator WaitAndClear()
    {
        yield return new WaitForSeconds(0f);
        ClearAllBetOnTable();
    }
    /// <summary>
    /// Charges last round's total again (totalBet still holds it after the spin), shows the hidden
    /// chips and marks them as a rebet for the send step. If the balance cannot cover it, the table
    /// is cleared.
    /// </summary>
    public void Rebet()
    {
        if (!BetAcceptFlag)
        {
            ShowTweenLabel("No More Play Please");
        }
        else if (isRefreshChips)
        {
            ShowTweenLabel("Accept Refresh Amount");
        }
        else
        {
            if (!bIsWheelRotating)
            {
                if ((dBalance - totalBet) >= 0)
                {
                    dBalance = dBalance - totalBet;
                    balanceLabel.text="" + string.Format("{0:00.00}", (dBalance + fractdBalance));
                    bIsnewBet = true;
                    bIsInitbet = false;
                    AppendPrevResult();
                    results.ClearBet();
                    bIsRebetNSpinOn = false;
                    rebetButton.SetActive(false);
                    clearButton.SetActive(true);
                    doubleButton.SetActive(true);
                    foreach (betInfo _betInfo in allBetsInfo)
                    {
                        _betInfo.chipsPlaced.gameObject.SetActive(true);
                    }
                    totalBetLabel.text="" + prevBetTotal;
                    bIsRebet = true;
                    winLabel.text=string.Empty;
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
    }
    /// <summary>
    /// True if doubling any stake would pass that position's own limit; for example, 30 on a spot
    /// with a maximum of 50 gives 60.
    /// </summary>
    public bool isAnyBetReachedMaxBet()
    {
        bool flag = false;
        Sfs2X.Entities.Data.SFSObject temp = new Sfs2X.Entities.Data.SFSObject();
        for (int i = 0; i < allBets.Size()&&!flag; i++)
        {
            temp = (Sfs2X.Entities.Data.SFSObject)allBets.GetSFSObject(i);
            double amt = temp.GetDouble(betAmount);
            double maxbet = temp.GetInt(maxbetlimit);
            if ((amt + amt) > maxbet)
            {
                flag = true;
            }
        }
        return flag;
    }
    /// <summary>
    /// True only if every number's total, doubled, stays within STRAIGHTMAX.
    /// </summary>
    private bool canDoubleStraightBets()
    {
        bool flag = true;
        for (int i = 0; i < doublearrbets.Length&& flag; i++)
        {
            if ((doublearrbets[i] + doublearrbets[i]) > STRAIGHTMAX)
            {
                flag = false;
            }
        }
        return flag;
    }
    /// <summary>
    /// Doubles every stake after checking the wheel, acceptance, refresh, per-position and
    /// per-number limits, in that order.
    /// </summary>
    public void DoubleBet()
    {
        if (isWheelRotating)
        {
            ShowTweenLabel("Please wait");
        }
        else if (!BetAcceptFlag)
        {
            ShowTweenLabel("No More Play Please");
        }
        else if (isRefreshChips)
        {
            ShowTweenLabel("Accept Refresh Amount");
        }
        else if (isAnyBetReachedMaxBet()) {
            ShowTweenLabel("Some Bets Will Reach MaxBet Limit, While Doing Double");
        }
        else if (!canDoubleStraightBets())
        {
            ShowTweenLabel("Max Straight Bet Reached ");
        }
        else
        {
            
            // Chips placed this round need totalBet more. Last round's chips need twice that,
            // because they are charged again as well. For example, 40 on the table with a balance
            // of 70 passes for a new bet but fails after a spin.
            if ((bIsnewBet ? totalBet : totalBet + totalBet) > dBalance) {
                ShowTweenLabel("Insufficient Balance!");
            }else
            if (!bIsWheelRotating && (dBalance - totalBet) >= 0 && BetAcceptFlag)
            {
                // Charges last round's chips before doubling them.
                if ((dBalance - totalBet) >= 0 && !bIsnewBet)
                {
                    dBalance = dBalance - totalBet;
                    bIsRebet = true;
                }
                bIsnewBet = true;
                results.ClearBet();
                AppendPrevResult();
                bIsRebetNSpinOn = false;
                Sfs2X.Entities.Data.SFSObject temp = new Sfs2X.Entities.Data.SFSObject();
                for (int i = 0; i < allBets.Size(); i++)
                {
                    temp = (Sfs2X.Entities.Data.SFSObject)allBets.GetSFSObject(i);
                    double amt = temp.GetDouble(betAmount);
                    if (totalBet >= maxTotalBetLimit)
                    {
                        return;
                    }
                    if (amt == allBetsInfo[i].maxBet)
                    {
                        ShowTweenLabel("Max Bet Limit Reached!");
                    }
                    else
                    {
                        double tempAmt1 = amt;
                        // A stake that would reach its limit is raised only up to the limit, and
                        // only the difference is charged.
                        if ((amt + amt) >= allBetsInfo[i].maxBet)
                        {
                            tempAmt1 = allBetsInfo[i].maxBet - amt;
                            totalBet += tempAmt1;
                            amt = allBetsInfo[i].maxBet;
                            dBalance -= tempAmt1;
                            if (dBalance < 0)
                            {
                                return;
                            }
                            balanceLabel.text="" + string.Format("{0:00.00}", (dBalance + fractdBalance));
                        }
                        else
                        {
                            totalBet += amt;
                            dBalance -= amt;
                            if (dBalance < 0)
                            {
                                return;
                            }
                            balanceLabel.text="" + string.Format("{0:00.00}", (dBalance + fractdBalance));
                            amt += amt;
                        }
                        if (totalBet > maxTotalBetLimit)
                        {
                            amt = (maxTotalBetLimit - (totalBet - amt));
                            totalBet = maxTotalBetLimit;
                            bIsTableMaxBetLimit = true;
                        }
                        totalBetLabel.text="" + totalBet.ToString();
                        allBetsInfo[i].chipsPlaced.GetComponentInChildren<Text>().text = amt.ToString();
                        allBets.GetSFSObject(i).PutDouble(betAmount, amt);
                    }
                }
                // Doubles the per-number totals to match the doubled stakes.
                doubleStriaghtBets();
            }
            else if (!BetAcceptFlag)
            {
                ShowTweenLabel("No More Play Please");
            }
        }
    }

    void doubleStriaghtBets()
    {
        for (int i = 0; i < doublearrbets.Length; i++)
        {
            doublearrbets[i] = doublearrbets[i] * 2;
        }
    }

    /// <summary>
    /// Handler for accepting the refresh.
    /// </summary>
    public void RefreshChips()
    {
        stopBlinkRefresh();
    }
    void strtBlinkRefresh()
    {
        RefreshButton.SetActive(true);
        StartCoroutine("blinkButton");
    }
    /// <summary>
    /// Stops the blinking, adds the pending amount to the balance and splits it again. For example,
    /// 100 + 0.5 with a refresh of 20 gives 120.5, which splits into 120 and 0.5.
    /// </summary>
    void stopBlinkRefresh()
    {
        StopCoroutine("blinkButton");
        isRefreshChips = false;
        RefreshButton.SetActive(false);
		dBalance += refreshAmt;
		refreshAmt = 0;
		double_dBalance = dBalance+fractdBalance; 
		dBalance = (int)double_dBalance;
		fractdBalance = double_dBalance - dBalance;
		balanceLabel.text="" + string.Format("{0:00.00}", (dBalance + fractdBalance));
        isRefreshTaken = false;
    }
    /// <summary>
    /// Alternates the two refresh sprites every 0.4 s. The refresh is accepted automatically
    /// between seconds 50 and 59, and the loop runs until stopBlinkRefresh stops this coroutine.
    /// </summary>
    IEnumerator blinkButton()
    {
        float timer = 0;
        timer += Time.deltaTime;
        while (timer > 0)
        {
            RefreshButton.GetComponent<Image>().sprite = bingoAtlas.GetSpriteOfName("refresh");
            yield return new WaitForSeconds(0.4f);
            RefreshButton.GetComponent<Image>().sprite = bingoAtlas.GetSpriteOfName("refresh2");
            yield return new WaitForSeconds(0.4f);
            if (tot>=50 && tot<60)
            {
                stopBlinkRefresh();
            }
        }
    }

    /// <summary>
    /// Leaves the room, requests "getchips" and stops listening for responses.
    /// </summary>
    public void LevelSelect()
    {
        // Leave room
        sfxServer.Send(new Sfs2X.Requests.LeaveRoomRequest());

        // Send extension request
        sfxServer.Send(new Sfs2X.Requests.ExtensionRequest("getchips", new Sfs2X.Entities.Data.SFSObject()));


        reset();
    }


    void OnDestroy()
    {
        reset();
    }

    /// <summary>
    /// Removes the response listener added in Start.
    /// </summary>
    void reset()
    {

        sfxServer.RemoveEventListener(Sfs2X.Core.SFSEvent.EXTENSION_RESPONSE, OnGameMoveResponse);
    }
    /// <summary>
    /// Takes an even share of betamt off each covered number. A number whose rounded total is below
    /// the rounded share is left unchanged, so it does not go negative.
    /// </summary>
    void clearBetamountsArray(int [] clearson, double betamt)
    {
        double amt = betamt / clearson.Length;
        for (int i = 0; i < clearson.Length; i++)
        {
            if (Math.Round(doublearrbets[clearson[i]]) >= Math.Round(amt))
            {
                doublearrbets[clearson[i]] -= amt;
            }
        }
    }
    /// <summary>
    /// Maps a bet type and position to the numbers it covers. Numbers run from 1 to 18, with 0 and
    /// 19 as the two zeros, and an unknown type or position returns null.
    /// </summary>
    public int[] getnos(int bettype, int betpos)
    {
        switch (bettype)
        {
            case OTHERBETS:
                // Outside bets: position 1 gives 1,3,5,7,9,12,14,16,18; 2 gives
                // 2,4,6,8,10,11,13,15,17; 3 gives the evens 2 to 18; 4 gives the odds 1 to 17; 5
                // gives 1 to 9; and 6 gives 10 to 18.
                if (betpos == 1)
                {
                    int[] tempreturn1 = new int[9];
                    for (int i = 0; i < 9; i++)
                    {
                        if (i < 5)
                        {
                            tempreturn1[i] = (2 * i) + 1;
                        }
                        else
                        {
                            tempreturn1[i] = 2 * (i + 1);
                        }
                    }
                    return tempreturn1;
                }
                else if (betpos == 2)
                {
                    int[] tempreturn2 = new int[9];
                    for (int i = 0; i < 9; i++)
                    {
                        if (i < 5)
                        {
                            tempreturn2[i] = 2 * (i + 1);
                        }
                        else
                        {
                            tempreturn2[i] = (2 * i) + 1;
                        }
                    }
                    return tempreturn2;
                }

                else if (betpos == 3)
                {
                    int[] tempreturn3 = new int[9];
                    for (int i = 0; i < 9; i++)
                    {
                        tempreturn3[i] = 2 * (i + 1);
                    }
                    return tempreturn3;
                }
                else if (betpos == 4)
                {
                    int[] tempreturn4 = new int[9];
                    for (int i = 0; i < 9; i++)
                    {
                        tempreturn4[i] = (2 * i) + 1;
                    }
                    return tempreturn4;
                }
                else if (betpos == 5)
                {
                    int[] tempreturn5 = new int[9];
                    for (int i = 0; i < 9; i++)
                    {
                        tempreturn5[i] = i + 1;
                    }
                    return tempreturn5;
                }
                else if (betpos == 6)
                {
                    int[] tempreturn6 = new int[9];
                    for (int i = 0; i < 9; i++)
                    {
                        tempreturn6[i] = i + 10;
                    }
                    return tempreturn6;
                }
                else return null;

            case STRAIGHT:
                int[] tempStright = new int[1];
                tempStright[0] = betpos;
                return tempStright;

            case SPLIT:
                int[] tempSplit=new int[2];
                // Positions 1 to 5 pair n with n+3 starting at 1 (position 1 gives 1 and 4), 6 to
                // 10 start at 2, and 11 to 15 start at 3. Positions 16 to 33 pair neighbours in a
                // row, so 16 gives 1 and 2, 17 gives 4 and 5, and 22 gives 2 and 3.
                switch((betpos-1)/5){
                case 0:
                    tempSplit[0] = 3 * betpos - 2;
                    tempSplit[1] = 3 * betpos + 1;
                    return tempSplit;
                    
                case 1:
                    tempSplit[0] = 3 * (betpos - 5) - 1;
                    tempSplit[1] = 3 * (betpos - 5) + 2;
                    return tempSplit;

                case 2:
                    tempSplit[0] = 3 * (betpos - 10);
                    tempSplit[1] = 3 * (betpos - 10) + 3;
                    return tempSplit;

                case 3:case 4:case 5:
                    tempSplit[0] = 3 * ((betpos - 16) % 6) + 1 + (betpos - 16) / 6;
                    tempSplit[1] = 3 * ((betpos - 16) % 6) + 2 + (betpos - 16) / 6;
                    return tempSplit;

                default:
                    break;
                }
				return tempSplit;

            // Row p covers 3p-2 to 3p, so position 2 gives 4, 5 and 6.
            case STREET:
                int[] tempStreet = new int[3];
                tempStreet[0] = 3 * betpos - 2;
                tempStreet[1] = 3 * betpos - 1;
                tempStreet[2] = 3 * betpos;
                return tempStreet;

            case CORNER:
                int[] tempCorner = new int[4];
                // Positions 1 to 5 give corners starting at 3p-2, so 1 gives 1, 2, 4 and 5. From 6
                // the start is 3((p+1) mod 6)-1, so 6 gives 2, 3, 5 and 6, and 10 gives 14, 15, 17
                // and 18.
                if (betpos < 6)
                {
                    tempCorner[0] = 3 * betpos - 2;
                    tempCorner[1] = 3 * betpos - 1;
                    tempCorner[2] = 3 * betpos + 1;
                    tempCorner[3] = 3 * betpos + 2;
                }
                else
                {
                    tempCorner[0] = 3 * ((betpos + 1) % 6) - 1;
                    tempCorner[1] = 3 * ((betpos + 1) % 6);
                    tempCorner[2] = 3 * ((betpos + 1) % 6) + 2;
                    tempCorner[3] = 3 * ((betpos + 1) % 6) + 3;
                }
                return tempCorner;
            case FIVE:
                // Combinations of 0, 19, 1, 2 and 3; position 9 covers all five.
                switch (betpos){
                case 1:
                    int[] tempFive1 = new int[2];
                    tempFive1[0]=0;
                    tempFive1[1]=19;
                    return tempFive1;
                 
                case 2:
                    int[] tempFive2 = new int[2];
                    tempFive2[0] = 0;
                    tempFive2[1] = 1;
                    return tempFive2;

                case 3:
                    int[] tempFive3 = new int[2];
                    tempFive3[0] = 0;
                    tempFive3[1] = 2;
                    return tempFive3;

                case 4:
                    int[] tempFive4 = new int[2];
                    tempFive4[0] = 2;
                    tempFive4[1] = 19;
                    return tempFive4;

                case 5:
                    int[] tempFive5 = new int[2];
                    tempFive5[0] = 3;
                    tempFive5[1] = 19;
                    return tempFive5;

                case 6:
                    int[] tempFive6 = new int[3];
                    tempFive6[0] = 0;
                    tempFive6[1] = 1;
                    tempFive6[2] = 2;
                    return tempFive6;

                case 7:
                    int[] tempFive7 = new int[3];
                    tempFive7[0] = 0;
                    tempFive7[1] = 19;
                    tempFive7[2] = 2;
                    return tempFive7;
                case 8:
                    int[] tempFive8 = new int[3];
                    tempFive8[0] = 2;
                    tempFive8[1] = 19;
                    tempFive8[2] = 3;
                    return tempFive8;

                case 9:
                    int[] tempFive9 = new int[5];
                    tempFive9[0] = 0;
                    tempFive9[1] = 19;
                    tempFive9[2] = 1;
                    tempFive9[3] = 2;
                    tempFive9[4] = 3;
                    return tempFive9;

                default:
                    break;
                }
				return null;

            // Two rows: position 1 gives 1 to 6.
            case LINE:
                int[] tempLine = new int[6];
                tempLine[0] = 3 * betpos - 2;
                tempLine[1] = 3 * betpos - 1;
                tempLine[2] = 3 * betpos;
                tempLine[3] = 3 * betpos + 1;
                tempLine[4] = 3 * betpos + 2;
                tempLine[5] = 3 * betpos + 3;
                return tempLine;
            // Groups of six: 1-6, 7-12 and 13-18.
            case DOZEN:
                switch (betpos)
                {
                    case 1:
                        int[] tempDozen1 = new int[6];
                        for (int i = 0; i < 6; i++)
                        {
                            tempDozen1[i] = i + 1;
                        }
                        return tempDozen1;

                    case 2:
                        int[] tempDozen2 = new int[6];
                        for (int i = 0; i < 6; i++)
                        {
                            tempDozen2[i] = i + 1 + 6;
                        }
                        return tempDozen2;

                    case 3:
                        int[] tempDozen3 = new int[6];
                        for (int i = 0; i < 6; i++)
                        {
                            tempDozen3[i] = i + 1 + 12;
                        }
                        return tempDozen3;

                    default:
                        break;
                }
				return null;

            // Every third number up to 18, starting at 1, 2 or 3.
            case COLUMN:
                switch (betpos)
                {
                    case 1:
                        int[] tempColumn1 = new int[6];
                        for (int i = 0; i < 6; i++)
                        {
                            tempColumn1[i] = (3 * i) + 1;
                        }
                        return tempColumn1;

                    case 2:
                        int[] tempColumn2 = new int[6];
                        for (int i = 0; i < 6; i++)
                        {
                            tempColumn2[i] = (3 * i) + 2;
                        }
                        return tempColumn2;

                    case 3:
                        int[] tempColumn3 = new int[6];
                        for (int i = 0; i < 6; i++)
                        {
                            tempColumn3[i] = (3 * i) + 3;
                        }
                        return tempColumn3;

                    default:
                        break;
                }
				return null;
        }
        return null;
    }
    
    private void ZoomPositions()
    {
        m_oZoom.ResetZoom();
    }

    /// <summary>
    /// Restores the wheel and UI cameras to fixed field-of-view, size and position values.
    /// </summary>
    public void OriginalCamerPositions()
    {
        m_gWheelCam.GetComponent<Camera>().fieldOfView = 51.1665f;
        m_gUICam.GetComponent<Camera>().orthographicSize = 1;
        m_gWheelCam.transform.localPosition = new Vector3(-568.9983f, -1162.178f, 1253.202f);
        m_gUICam.transform.localPosition = new Vector3(0, -865.0801f, 0);
    }

    /// <summary>
    /// The accessors below expose the selected chip value, the table-limit flag and the rotating
    /// flag through the base class.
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
