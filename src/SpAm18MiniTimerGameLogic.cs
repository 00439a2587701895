/*
 * Runs the client side of one timed roulette table: a round clock, the player's chips, sending
 * bets to the server and showing each spin's result. FixedUpdate derives the clock second tot from
 * a shared stopwatch plus the NetworkManager offset. Betting is open from 0 to 30, bets go out at
 * second 33 as an "MD" request, and the ring clears after 40. Chip clicks reach AddSFSBetObject,
 * which keeps three stores in step: allBets (the SFS array sent to the server), allBetsInfo (chip
 * objects at the same index) and doublearrbets (per-number straight exposure). An "MR" response
 * starts the wheel and snaps the clock to 40. CheckIfWheelHasStop then applies the server balance,
 * hides the chips for a possible Rebet and writes history.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using Sfs2X.Entities.Data;
using Sfs2X.Core;
using Sfs2X.Requests;
using System;
using System.Collections.Generic;
using Sfs2X;
using UnityEngine.EventSystems;

/// <summary>
/// Overrides the base manager's bet, rotation and response hooks. Bets, balance and the clock are
/// all held in this instance's fields.
/// </summary>
public class SpAm18MiniTimerGameLogic : SpAm18MiniTimerGameManager
{

    //============================testingfor limit for game======//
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
    /// Public string field with a default of "0".
    /// </summary>
    public string num = "0";
    /// <summary>
    /// The balance is kept in two parts. dBalance holds the whole-number part and is the value
    /// charged and refunded as chips move; fractdBalance holds the remainder. Every label adds them
    /// back together, so 123.45 is stored as 123 and 0.45 and shows as "123.45".
    /// </summary>
    private double double_dBalance;
    private double dBalance;
    private double fractdBalance;
    /// <summary>
    /// Win amount string from the "MR" response. CheckIfWheelHasStop rounds it to two places for
    /// display and history, then empties it.
    /// </summary>
    private string winAmt = "0";
    /// <summary>
    /// Clock second at which FixedUpdate raises sendFlag so the table's bets are sent once per
    /// round.
    /// </summary>
    private int sendBetsSecond = 33;

    public SpAm18MiniTimerBaseRotation innerWheel;//this is the small wheel that is rotating in the center of the table.
    public SpAm18MiniTimerBaseRotation baseWheel;

    /// <summary>
    /// bIsInitbet lets the second-33 send go ahead with whatever is on the table; it is set false
    /// once a round with chips has been sent. bIsnewBet is true while the chips on the table have
    /// been charged for the current round. StartWheelRotation sets it false, so the next chip,
    /// Rebet or Double must charge the balance again.
    /// </summary>
    private bool bIsInitbet = true;
    /// <summary>
    /// Cleared by StartWheelRotation; set again by chip placement, Rebet, DoubleBet and
    /// ClearAllBetOnTable.
    /// </summary>
    private bool bIsnewBet = true;
    /// <summary>
    /// Records whether the last send carried bets (false) or an empty array (true).
    /// </summary>
    private bool emptyflag = true;
    private double minBetAmount = 2;

    private SpAm18MiniTimerShowResults results;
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
    /// Balance reported in the "MR" response. It is held until the wheel stops and is applied only
    /// if no refresh balance was captured meanwhile.
    /// </summary>
    private double arrivedBalance;
    public Transform ballPosition;
    /// <summary>
    /// Both flags are reset at the start of each CheckForOverrideBet and pick which amount that
    /// method charges.
    /// </summary>
    private bool individualMaxFlag = false;
    private bool totalMaxFlag = false;
    public AudioClip clipSound;
    public AudioClip SpinSound;
    /// <summary>
    /// Ball pose captured in Start. StartWheelRotation puts the ball back here before each spin so
    /// the ball manager always starts from the same place.
    /// </summary>
    protected Vector3 baseBallPosition;
    /// <summary>
    /// Scene name compared with the loaded level in OnGameMoveResponse, so responses arriving while
    /// another scene is loaded are ignored.
    /// </summary>
    private string loadLevelLabel = "SpecialAmRoulette18MiniTimer";
    private SpAm18MiniTimerBallSpeedManager ballManager;
    /// <summary>
    /// Count of wheel-stop reports. CheckIfWheelHasStop resets it once it acts.
    /// </summary>
    protected int numWheelStopMoving;
    private int nInnerWheel;
    /// <summary>
    /// bIsRebet asks the second-33 send to transmit the table's bets after a Rebet, Double or
    /// resume. bIsRebetNSpinOn is true while last spin's chips wait for the Rebet button; new chips
    /// are refused in that state.
    /// </summary>
    private bool bIsRebet = false, bIsRebetNSpinOn = false;
    public bool bIsSpAm18TimerRoulette = false;
    private GameObject pinkCircle;

   
    System.Threading.Timer t;
    /// <summary>
    /// Current second of the round cycle, recomputed every FixedUpdate. It is built only from
    /// integers, so the equality tests on it compare whole seconds.
    /// </summary>
    private float tot = 0;
    /// <summary>
    /// sendFlag is raised at second 33 and cleared by the send methods. sentStatusFlag stops the
    /// raise repeating within a round and is reset at the end of the cycle or on resume.
    /// </summary>
    private bool sendSpin = false, sendFlag = false, sentStatusFlag = false;

    public Text TimerLabel;
    /// <summary>
    /// totInitFlag is set when tot reaches the network manager's cycle length and makes the next
    /// FixedUpdate skip the send and cycle-end checks for one frame. betAcceptFlag is true only
    /// while the clock is inside the open betting window.
    /// </summary>
    private bool finalRotationFlag = false, totInitFlag = false, betAcceptFlag = false;
    /// <summary>
    /// True while the history or rules panel is shown; only one of the two is open at a time.
    /// </summary>
    private bool isWindowopend = false;
    /// <summary>
    /// realchips captured from a "refreshChips" message while a result is pending.
    /// CheckIfWheelHasStop uses it instead of arrivedBalance and then zeroes it.
    /// </summary>
    private double tempDBalance;
    /// <summary>
    /// Set while a refresh is pending; history, rules, clear, double and rebet refuse with "Accept
    /// Refresh Amount" until it clears.
    /// </summary>
    public bool isRefreshChips;
    public GameObject RefreshButton;
    /// <summary>
    /// Refresh credit waiting for the player. The first message sets it and starts the blinking
    /// button. While isRefreshTaken is true, later messages add to it. stopBlinkRefresh moves it
    /// into dBalance and resets both fields.
    /// </summary>
    private double refreshAmt = 0;
    private bool isRefreshTaken = false;

    public GameObject m_gRulesWindow;
    private GameObject AlertBox, AlertLabel;
    public Text alert;

    /// <summary>
    /// Straight exposure per wheel number, indexed 0 to 19, where 19 is shown as "00". Each chip
    /// amount is split evenly across the numbers getnos returns, so 10 on a two-number split adds 5
    /// to each number.
    /// </summary>
    private double[] doublearrbets = new double[20];

    /// <summary>
    /// pr holds previous results newest first, and only the first five are shown. handslist holds
    /// every hand id seen; a repeated id is treated as a network fault.
    /// </summary>
    private LinkedList<string> pr = new LinkedList<string>();
    private LinkedList<string> handslist = new LinkedList<string>();

    /// <summary>
    /// Limit on any single number's entry in doublearrbets, enforced when placing and doubling
    /// bets.
    /// </summary>
    double STRAIGHTMAX = 5000;
    double OUTSTRAIGHTMAX =45000;


    /// <summary>
    /// When false, FixedUpdate stops moving the clock; the focus handler clears it while it
    /// recomputes the clock.
    /// </summary>
    private bool clockRunning = true;
    /// <summary>
    /// Filled once in Start from the "Disable" and "BetRegion" tags. EnableClick and DisableClick
    /// toggle these objects.
    /// </summary>
    GameObject[] m_gDisableClick;
    GameObject[] m_gBetRegion;
    /// <summary>
    /// Static so it survives scene reloads. Start stores this instance's hash code, and "MR"
    /// handling runs only in the instance whose hash matches, which is the one that started last.
    /// </summary>
    private static int HashId = -1;

    public bool isWheelRotating;
    public Text hid;
    public Transform ChipObj;
    public GameObject otherScript;
    private BingoAtlas bingoAtlas;
    public Text payoutforstraight;
    public Text payoutforsplit;
    public Text payoutforstreet;
    public Text payoutforcorner;
    public Text payoutfordozen;
    public Text payoutforevenodd;
    public Text payoutforsix;
    public Text payoutforzerofivebets;
    public GameObject m_gWheelCam;
    private ZoomLatest m_oZoom;
    private bool refreshatend;
    public GameObject m_gUICam;
    /// <summary>
    /// Set when the app paused during a spin or after second 40; on refocus the player rejoins the
    /// room instead of only correcting the clock.
    /// </summary>
    private bool iswheeltime;
    /// <summary>
    /// Wall-clock times bracketing a pause; their difference is the idle time added back to the
    /// clock on resume.
    /// </summary>
    private DateTime sdt;
    private DateTime edt;
    /// <summary>
    /// Raised whenever "sitidle" is sent on pause. The focus handler acts only while it is set and
    /// clears it.
    /// </summary>
    private bool sitIdleSent;
    /// <summary>
    /// Stopwatch seconds at the moment of pausing.
    /// </summary>
    private int pauseElaps;
    private int idleTime;
    /// <summary>
    /// Clock offset in seconds added to the stopwatch reading. setCorrection folds any adjustment
    /// into networkManager.timeValue and resets this to 0.
    /// </summary>
    private int correction;
    private static Dictionary<string, int> ll;

    /// <summary>
    /// Appends one row to the five parallel history columns. After the first row, each column first
    /// gets an extra line break, so rows after the first are separated by a blank line. m_sBallPos
    /// must hold a number set by DestFinalWheelPosition; 19 is written as "00". The per-hand
    /// strings are emptied afterwards so the next spin starts fresh.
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
        if (double.Parse(m_sBallPos) == 19)
        {

            m_lBallPosLabel.text += "\n" + "00";
        }
        else
        {
            m_lBallPosLabel.text += "\n" + m_sBallPos;
        }
        // Shows the round's total stake, read from totalBet.
        m_lPlayLabel.text += "\n" + (totalBet);
        m_lWonLabel.text += "\n" + m_sWon;
        m_lNoLabel.text += "\n" + count;
        m_lHandIDLabel.text += "\n" + m_sHandID;
        m_sBallPos = string.Empty;
        m_sWon = string.Empty;
        m_sHandID = string.Empty;
        // From now on, rows are preceded by an extra newline.
        flag = 1;
    }
    public Text m_lBallPosLabel;
    public Text m_lPlayLabel;
    public Text m_lWonLabel;
    public Text m_lNoLabel, m_lHandIDLabel;
    /// <summary>
    /// Strings for the history row currently being built: ball number, win and hand id.
    /// </summary>
    public string m_sBallPos, m_sWon, m_sHandID;
    /// <summary>
    /// flag marks that at least one history row exists; count numbers the rows.
    /// </summary>
    int flag = 0,count=0;
    /// <summary>
    /// Guards AppendPrevResult so each "MR" result is appended once; the "MR" handler resets it.
    /// </summary>
    bool clr = false;
    private GameObject m_gHistory;
    public GameObject m_gBalanceBet;
    public Transform ChipbetPos;

    /// <summary>
    /// Remembers that a panel hid the clear and double buttons, so closing the panel can restore
    /// them.
    /// </summary>
    bool isclearenable = false;
    private bool mrflag;
    public Button ButtonHistory, ButtonRules;

    /// <summary>
    /// Opens the history panel unless a refresh is pending, closing the rules panel first. While a
    /// rebet is pending the rebet button is hidden. Otherwise, if clear is showing, clear and
    /// double are hidden and isclearenable records that they must come back.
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
    /// Closes the history panel and brings back whichever button ShowHistory hid.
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
    /// Same flow as ShowHistory, but it also refreshes the payout texts before showing the rules
    /// panel.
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
        updatePayoutsDetails();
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
    /// Closes the rules panel and restores the rebet, or the clear and double buttons, the same way
    /// as HideHistory.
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

    public GameObject m_CUICamera;


    /// <summary>
    /// Returns only the whole-number part of the balance; the fraction is held in fractdBalance.
    /// </summary>
    public double getDBalance()
    {
        return this.dBalance;
    }

    /// <summary>
    /// Runs the one-time scene setup. The network manager must be found before the listener is
    /// added, and the alert objects must be found before hideAlertBox uses them. HashId ties "MR"
    /// handling to this instance. GetBalance fills the balance label a moment later.
    /// </summary>
    protected override void Start()
    {
        // Any failure to set the resolution is swallowed so setup continues.
        try
        {
            Screen.SetResolution(Screen.currentResolution.width, Screen.currentResolution.height, true);
        }
        catch (Exception exc)
        {

        }

        // -1 is Unity's SleepTimeout.NeverSleep, which keeps the screen awake during rounds.
        Screen.sleepTimeout = -1;
        results = (SpAm18MiniTimerShowResults)FindObjectOfType(typeof(SpAm18MiniTimerShowResults));
        pinkCircle = GameObject.Find("pink_circle");
        bingoAtlas = otherScript.GetComponent<BingoAtlas>();
        
        
        
        networkManager = GameObject.FindGameObjectWithTag("NetworkManager").GetComponent<NetworkManager>();
        sfxServer = networkManager.SfxServer;
        sfxServer.AddEventListener(SFSEvent.EXTENSION_RESPONSE, OnGameMoveResponse);

        m_gDisableClick = GameObject.FindGameObjectsWithTag("Disable");
        m_gBetRegion = GameObject.FindGameObjectsWithTag("BetRegion");
        m_gHistory = GameObject.Find("HistoryWindow");
        m_gHistory.SetActive(false);


        // Both bet stores start empty. Entries at the same index in allBets and allBetsInfo always
        // describe the same chip.
        allBets = new SFSArray();
        allBetsInfo = new System.Collections.Generic.List<betInfo>();
        this.baseBallPosition = ballPosition.position;
        ballManager = ballPosition.parent.GetComponent<SpAm18MiniTimerBallSpeedManager>();
        // Table-wide limit for the sum of all chips in a round, used by the checks in
        // AddSFSBetObject, CheckForOverrideBet and DoubleBet.
        maxTotalBetLimit = 1000000;
        bIsSpAm18TimerRoulette = true;

        clearButton.SetActive(false);
        doubleButton.SetActive(false);

        GetComponent<AudioSource>().clip = clipSound;
        playerIDLabel.text = networkManager.userID;
        HashId = this.GetHashCode();

        StartCoroutine(GetBalance());
        m_gRulesWindow.SetActive(false);
        RefreshButton.SetActive(false);
        rebetButton.SetActive(false);
        try {
            this.AlertBox = GameObject.Find("AlertBox");
            this.AlertLabel = GameObject.Find("AlertMsg");
        }
        catch (Exception ex) { }
        hideAlertBox();
        initmaxbets();
       

        ButtonHistory.interactable = true;
        ButtonRules.interactable = true;
       
        m_oZoom = Camera.main.GetComponent<ZoomLatest>();

        ButtonScript[] scriptScene;

        // Every ButtonScript component is removed from the scene, and every EventTrigger on a
        // Button.
        scriptScene = GameObject.FindObjectsOfType<ButtonScript>();
        Debug.Log("Total button Script:" + scriptScene.Length);

        foreach (ButtonScript go in scriptScene)
        {
            Destroy(go.GetComponent<ButtonScript>());
        }
        Button[] buttonScene;

        buttonScene = GameObject.FindObjectsOfType<Button>();

        Debug.Log("Total button:" + buttonScene.Length);

        foreach (Button go in buttonScene)
        {
            if (go.gameObject.GetComponent<EventTrigger>())
            {
                Destroy(go.gameObject.GetComponent<EventTrigger>());
            }
        }
    }
    /// <summary>
    /// Reports idle to the server when the app goes to the background. If the wheel is turning or
    /// the clock is at or past 40, the player also leaves the room, and iswheeltime makes the focus
    /// handler rejoin. Otherwise the stopwatch seconds and wall-clock time are recorded so the
    /// clock can be advanced on resume. Clear and double are hidden if the clock is below 30, and
    /// both panels are locked.
    /// </summary>
    void OnApplicationPause(bool pauseStatus)
    {
        paused = pauseStatus;
        SFSObject sfsObject = new SFSObject();
        if ((bIsWheelRotating && paused) || (tot >= 40 && paused))
        {
            
            sfsObject.PutInt("clockvalue", (int)tot);
            sfxServer.Send(new ExtensionRequest("sitidle", sfsObject));
            sfxServer.Send(new LeaveRoomRequest());
            this.iswheeltime = true;
            this.sitIdleSent = true;

        }
        else if (paused)
        {
            this.pauseElaps = (int)(NetworkManager.st.ElapsedMilliseconds/1000);
            
           sdt= DateTime.Now;
            if (tot < 30)
            {
                clearButton.SetActive(false);
                doubleButton.SetActive(false);
            }
            ButtonHistory.interactable = false;
            ButtonRules.interactable = false;
            sfsObject.PutInt("clockvalue", (int)tot);
            sfxServer.Send(new ExtensionRequest("sitidle", sfsObject));
            sitIdleSent = true;
        }

    }
    bool paused=false;
    bool ispaused = false;
    bool isfocused = false;
    /// <summary>
    /// Resume handling pairs with OnApplicationPause through sitIdleSent, so it only runs once per
    /// pause.
    /// </summary>
    void OnApplicationFocus(bool focusStatus)
    {
        isfocused = focusStatus;
        ShowTweenLabel1("\tPlease wait\n ");
        

        if ((bIsWheelRotating && isfocused && sitIdleSent) || (iswheeltime && isfocused && sitIdleSent))
        {
            bIsWheelRotating = false;
            sfxServer.Send(new ExtensionRequest("sitactive", new SFSObject()));
            this.networkManager.LastJoinRoom();
            ShowTweenLabel("\tPlease wait\n refreshing the screen");
            this.iswheeltime = false;
            sitIdleSent = false;
           
          
        }
        else if (isfocused && sitIdleSent)
        {

                // clockRunning is cleared so FixedUpdate does not overwrite the clock while it is being
                // recomputed.
                clockRunning = false;
                edt = DateTime.Now;
                this.idleTime = (int)(edt - sdt).TotalSeconds;
                networkManager.setMiniTimerValue(correction + pauseElaps + idleTime - 1);

                // Same formula as FixedUpdate, so tot matches the corrected clock before the
                // button checks below.
                tot = (int)(NetworkManager.st.ElapsedMilliseconds / 1000) + networkManager.getTimeValue;
                clockRunning = true;
                sentStatusFlag = false;
                sfxServer.Send(new ExtensionRequest("sitactive", new SFSObject()));

                ShowTweenLabel1("\tPlease wait\n ");

                ispaused = true;
                
               
                // Back inside the open part of the window. With chips on the table and no pending
                // rebet, bIsRebet is set so the chips are sent again at second 33. Otherwise
                // bIsInitbet is true only if the table is empty, and any pending refresh is
                // applied.
                if (tot > 0 && tot < 30)
                {
                    if ((totalBet > 0) && !rebetButton.active)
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
                        if (isRefreshChips)
                        {
                            stopBlinkRefresh();
                        }
                    }

                }
                // Past 40, the betting stays closed. ispaused stays true so the tot==0 prompt in
                // FixedUpdate can restore clear and double.
                if (tot > 40 && tot < networkManager.Rouletteminitimervalue)
                {
                    betAcceptFlag = false;
                    ispaused = true;
                    if (isRefreshChips)
                    {
                        stopBlinkRefresh();
                    }
                }
                clockRunning = true;
                sitIdleSent = false;
           
        }
    }
    /// <summary>
    /// Zeroes all straight exposure; used whenever the whole table is cleared.
    /// </summary>
    private void initmaxbets()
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
    /// Type 1 alerts hide themselves after two seconds through HideAlert; other types stay until
    /// something calls hideAlertBox.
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

        yield return new WaitForSeconds(2);
        hideAlertBox();
    }

    /// <summary>
    /// Enables each Button under the "Disable"-tagged objects and reactivates every bet region;
    /// DisableClick is the exact reverse.
    /// </summary>
    public void EnableClick()
    {
        
        
            foreach (GameObject go in m_gDisableClick)
            {
                Component[] children = go.GetComponentsInChildren<Button>();

                foreach (Button iterateChildren in children)
                {
                    iterateChildren.enabled = true;
                }
            }
            foreach (GameObject go in m_gBetRegion)
            {
                go.SetActive(true);
            }
       
    }

    public void DisableClick()
    {
        
            foreach (GameObject go in m_gDisableClick)
            {
                Component[] children = go.GetComponentsInChildren<Button>();

                foreach (Button iterateChildren in children)
                {
                    iterateChildren.enabled = false;
                }
            }
            foreach (GameObject go in m_gBetRegion)
            {
                go.SetActive(false);
            }
        
    }

    /// <summary>
    /// Waits a hundredth of a second before reading the network manager's balance, then splits it
    /// into whole and fractional parts. The format pads the value to two integer digits and two
    /// decimals, so 5.5 shows as "05.50".
    /// </summary>
    IEnumerator GetBalance()
    {
        yield return new WaitForSeconds(0.01F);
        double_dBalance = networkManager.DRealChips;
        dBalance = (int)double_dBalance;
        fractdBalance = double_dBalance - dBalance;
        balanceLabel.text = string.Empty + string.Format("{0:00.00}", dBalance + fractdBalance);
    }

    /// <summary>
    /// Starts a spin. The ball goes back to its baseline pose, the spin sound loops, and the ball
    /// and wheel are set moving. prevBetTotal keeps the stake for a later rebet. All bet buttons
    /// are hidden. bIsnewBet is cleared so the chips now count as last spin's and must be charged
    /// again before reuse.
    /// </summary>
    public override void StartWheelRotation()
    {
        sendSpin = false;
        GetComponent<SpAm18MiniTimerCloseCam>().m_bGetBallPos = false;
        SpAm18MiniTimerBaseRotation.m_bkeepRotating = false;
        ZoomPositions();
        GetComponent<AudioSource>().clip = SpinSound;
        GetComponent<AudioSource>().Play();
        GetComponent<AudioSource>().loop = true;
        ballPosition.position = this.baseBallPosition;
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
    /// Read by the clear, rebet and double handlers to refuse actions outside the open betting
    /// window.
    /// </summary>
    public bool BetAcceptFlag
    {
        get { return (betAcceptFlag); }
    }
    /// <summary>
    /// Keyboard shortcuts D and C fire only while their on-screen buttons are visible, so they obey
    /// the same state rules.
    /// </summary>
    void Update()
    {
        if ((Input.GetKeyDown(KeyCode.D)) && doubleButton.active)
        {
            DoubleBet();
        }
        if (Input.GetKeyDown(KeyCode.C) && clearButton.active)
        {
            ClearAllBet();

        }  
       
    }

    /// <summary>
    /// Moves the shared clock so it reads v right now. The difference between v and the current
    /// clock is added to networkManager.timeValue, and correction goes back to 0. Called with 40
    /// while the clock reads 38, it adds 2, so the next FixedUpdate computes tot as 40.
    /// </summary>
    private void setCorrection(int v)
    {
        this.correction =v- ((int)(NetworkManager.st.ElapsedMilliseconds / 1000) + networkManager.getTimeValue);
        networkManager.timeValue =networkManager.timeValue +correction ;
        this.correction = 0;
    }

    /// <summary>
    /// Drives the round clock while clockRunning and the network manager's waitFlag are set. The
    /// first 40 seconds are the betting window, with a ring that goes green, yellow, then red and
    /// closes betting at 30. Bets are sent once at sendBetsSecond. After 40 the table waits; near
    /// the cycle end the rebet button is offered. Each frame also checks the connection.
    /// </summary>
    void FixedUpdate()
    {
        if (this.clockRunning && networkManager.waitFlag)
        {
            // The stopwatch second, with correction added, is pushed to the network manager every
            // frame before tot is read back.
            int timeValue1 = correction + (int)(NetworkManager.st.ElapsedMilliseconds / 1000);
            networkManager.setMiniTimerValue(timeValue1);
            timeValue1 = correction + (int)(NetworkManager.st.ElapsedMilliseconds / 1000);
            tot = timeValue1 + networkManager.getTimeValue;
            checkNetWork();
            if (baseWheel.getFinalRotationFlag())
            {
                baseWheel.setFinalRotationFlag(false);
            }
            // For one frame after the cycle end, the send and end checks below are skipped.
            if (totInitFlag)
            {
                totInitFlag = false;
            }
            else
            {
                // sentStatusFlag limits this to one raise per round even though FixedUpdate runs
                // many times within second 33.
                if (tot == sendBetsSecond && (!sentStatusFlag))
                {
                    sendFlag = true;
                    sentStatusFlag = true;

                    bIsWheelRotating = false;

                }


                if (tot == networkManager.Rouletteminitimervalue)
                {
                    try
                    {

                        totInitFlag = true;

                    }
                    catch (Exception exc)
                    {
                    }
                }
            }
            // At the start of a round, the player is prompted to rebet or to bet. After a resume
            // with charged chips, clear and double come back.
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
                if (ispaused &&( totalBet > 0) && !rebetButton.active)
                {
                    clearButton.SetActive(true);
                    doubleButton.SetActive(true);
                }

            }
            if (networkManager.totflag == false)
            {
                if ((tot >= 0) && (tot <= 40))
                {
                    // Remaining time 11 to 15 seconds turns the ring yellow while betting stays
                    // open.
                    if (((40 - tot) <= 15) && ((40 - tot) > 10))
                    {
                        if(!ButtonHistory.interactable){
                            ButtonHistory.interactable =true;
                            ButtonRules.interactable = true;
                        }
                        this.betAcceptFlag = true;
                        pinkCircle.GetComponent<Image>().color = Color.yellow;
                    }
                    else if ((40 - tot) <= 10)
                    {
                        
                        // On the first closed frame betAcceptFlag is still true, so the last
                        // result is moved into the previous-results list and cleared once.
                        if (betAcceptFlag)
                        {
                            AppendPrevResult();
                            results.ClearBet();
                        }
                      
                        betAcceptFlag = false;
                        pinkCircle.GetComponent<Image>().color = Color.red;
                        ButtonHistory.interactable = false;
                        ButtonRules.interactable = false ;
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
                    // The ring empties as the window runs out; at tot 10 it is 0.75 full, at tot
                    // 40 it is empty.
                    pinkCircle.GetComponent<Image>().fillAmount = 1-(tot / 40);
                    // Reaching 40 switches the clock into the waiting branch through totflag.
                    if (tot == 40)
                    {
                        networkManager.totflag = true;

                        this.betAcceptFlag = false;

                    }
                    TimerLabel.text = "Time Left: " + (40 - tot);

                }
            }
            else
            {
                if ((tot > 40) && (tot <= networkManager.Rouletteminitimervalue))
                {

                    betAcceptFlag = false;
                    pinkCircle.GetComponent<Image>().color = Color.clear;
                    TimerLabel.text = " ";
                    pinkCircle.GetComponent<Image>().fillAmount = 0;
                }
                
                    // From one second before the cycle end, the stored stake is checked against
                    // the balance. If the chips survive, the rebet button is shown. sentStatusFlag
                    // is reset so the next round can send again.
                    if (tot >= (networkManager.Rouletteminitimervalue -1))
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

            if (this.sendSpin)
            {
                try
                {
                        sendSpin = false;

                }
                catch (Exception exc)
                {
                 
                }
            }

            // Bets go to the server only after a Rebet or Double or on an initial round. Chips
            // left from the last spin that were never rebet are removed and an empty bet list is
            // sent instead. Both send methods clear sendFlag.
            if (this.sendFlag)
            {
                try
                {
                    if (bIsRebet || bIsInitbet) //only In Beginning and when clicked on Rebet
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
                            SendBetDetails();            // at 33 sec send Bet details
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
                catch (Exception exc)
                {
                 
                }
            }
        }
    }
    /// <summary>
    /// A dropped server connection shows a persistent alert and hands control to the network
    /// manager's login reload.
    /// </summary>
    void checkNetWork()
    {
        if (!sfxServer.IsConnected)
        {
            showAlertBox("Please Wait Network is not Responding", 2);

            networkManager.reLoadLoginScreen();
        }
    }
    /// <summary>
    /// Same as checkNetWork but without testing the connection; used when an "MR" response is
    /// unusable or repeats a hand id.
    /// </summary>
    void checkNetWork1()
    {
        showAlertBox("Please Wait Network is not Responding",2);

        networkManager.reLoadLoginScreen();
    }
    /// <summary>
    /// Shows a self-hiding alert and loads scene index 0.
    /// </summary>
    void reLoadLoginScreen(){
       
        showAlertBox("ReLogin Again", 1);
        Application.LoadLevel(0);

    }

    /// <summary>
    /// Runs every check and shows a message for each one that fails, so several messages can
    /// appear. It returns true only if all pass. Minimum and maximum are tested on the amount
    /// already on this position. With minBet 2, nothing on the position, a 1 chip and a balance of
    /// 10, the total of 1 is below 2, so "Minimum Bet Amount is :2" is shown.
    /// </summary>
    bool checkValidness(int bettype,string betpos,int minBet, int maxBet, double betAmt)
    {
        bool flag = true;
        if (this.totalBet >= maxTotalBetLimit)
        {
            ShowTweenLabel("Max Bet Limit Reached!");
            flag = false;
        }
        if (dBalance <= 0 || betAmt > dBalance)
        {
            ShowTweenLabel("Insufficient Balance To Place Bet");
            flag = false;
        }
        if (getBetAmtOnPos(bettype,betpos) + betAmt < minBet)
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
    /// Sums the amounts of every allBets entry with this type and position. Because
    /// CheckForOverrideBet merges repeats, there is normally at most one such entry.
    /// </summary>
    private double getBetAmtOnPos(int bettype, string betPos)
    {
        double betAmtOnPos = 0.0;
        SFSObject sdBetObj = new SFSObject();


     

        for (int i = 0; i < allBets.Size(); i++)
        {
            sdBetObj = (SFSObject)allBets.GetSFSObject(i);
            if ((betPos == sdBetObj.GetUtfString(betPosition)) && (bettype == sdBetObj.GetInt(betType)))
            {
                betAmtOnPos = betAmtOnPos + sdBetObj.GetDouble(betAmount);

            }

        }
        return betAmtOnPos;
    }
    

    /// <summary>
    /// Keeps last spin's chips for a rebet only if the whole-number balance still covers their
    /// total. Otherwise it removes them (without refunding, since bIsnewBet is false after a spin)
    /// and appends the last result. It returns whether the chips were kept.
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
	/// Places one chip of betAmt on a position. It is refused while a rebet is pending or if any
	/// covered number would pass STRAIGHTMAX. Any result animation is cleared, then the amount is
	/// validated. Chips from the last spin are first recharged as a rebet when the balance allows.
	/// The chip is then capped to the position maximum and the balance, and either merged into an
	/// existing entry or added as a new chip object and SFS entry at the same list index.
	/// </summary>
	public override void AddSFSBetObject(int _betType, string _betPos, Vector3 _betPosition, ref Collider _betCollider, int _minBet, int _maxBet)
    {
        
        if (bIsRebetNSpinOn)
        {
            ShowTweenLabel("Please Click on Rebet button");
            return;
        }
        if (checkMaxBetForStraightBets(getnos(_betType, int.Parse(_betPos)), betAmt))
        {

            ShowTweenLabel("Max sraight bet is " + STRAIGHTMAX);
        }
        else
        {
            if (results.isAnim)
            {
                results.ClearBet();
                AppendPrevResult();
            }
            winLabel.text = string.Empty;
            if ( checkValidness(_betType,_betPos,_minBet,_maxBet,betAmt))
            {
                // bIsnewBet false means the chips on the table belong to the last spin. Placing a
                // chip either charges them again as a rebet (and marks them for sending) or drops
                // the stored stake if the balance is short.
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
                double chipAmount = betAmt;
                if (chipAmount > _maxBet)
                {
                    chipAmount = _maxBet;
                    ShowTweenLabel("Max Bet Limit Reached!");
                }
                // A chip larger than the balance is shrunk to the balance, but only if that still
                // lifts the position above its minimum. With a 100 chip, a balance of 30, nothing
                // on the position and minimum 2, the chip becomes 30.
                if (chipAmount > dBalance)
                {
                    if ((getBetAmtOnPos(_betType, _betPos) + dBalance) > _minBet)
                    {
                        chipAmount = dBalance;
                    }
                    else
                    {
                        ShowTweenLabel("Insufficient balance to play");
                        return;
                    }
                }
                // CheckForOverrideBet returns true when this position already has an entry,
                // whether it merged the chip or refused it; only a position with no entry gets a
                // new chip below.
                if (!CheckForOverrideBet(_betPos,_betType,chipAmount,_maxBet))
                {
                    
                    if ((this.totalBet + chipAmount) > this.maxTotalBetLimit)
                    {
                        ShowTweenLabel("Will Reach Max Total Bet Limit With This Chip, So Please Choose Another Chip");
                        return;
                    }
                    this.totalBet = this.totalBet + chipAmount;
                    if (totalBet > maxTotalBetLimit)
                    {
                        chipAmount = this.maxTotalBetLimit - (this.totalBet - chipAmount);
                        this.totalBet = this.maxTotalBetLimit;
                        this.bIsTableMaxBetLimit = true;
                        ShowTweenLabel("Max Bet Limit Reached!");
                    }
                    GetComponent<AudioSource>().clip = clipSound;
                    GetComponent<AudioSource>().Play();
                    
                    totalBetLabel.text = string.Empty + totalBet.ToString();
                    dBalance = dBalance - chipAmount;
                    
                    int [] arraybets= getnos(_betType,int.Parse(_betPos));
                    updateBetamounts(arraybets,chipAmount);
                    
                    balanceLabel.text = string.Empty + string.Format("{0:00.00}", dBalance+fractdBalance);
                    // The new chip is parented under the "BetRegion" object and centered on the
                    // clicked collider. Its betInfo is added at the same index as the SFS entry
                    // below.
                    Transform obj = Instantiate(ChipObj);
                   obj.parent = GameObject.Find("BetRegion").transform;
                  
                    obj.localScale = new Vector3(1.5f, 1.5f, 1.5f);
                    obj.position = _betCollider.bounds.center;
                    obj.localEulerAngles = new Vector3(0, 0, 0);
                    Text chipsPlacedon = obj.GetComponentInChildren<Text>();
                    chipsPlacedon.text = chipAmount.ToString();
                    
                    allBetsInfo.Add(new betInfo(obj, _betCollider,_maxBet));
                   
                    SFSObject sdBetObj = new SFSObject();
                   
                    sdBetObj.PutInt(betType, _betType);
                    sdBetObj.PutUtfString(betPosition, _betPos);
                    sdBetObj.PutDouble(betAmount, chipAmount);
                    sdBetObj.PutInt(maxbetlimit, _maxBet);
                    
                    allBets.AddSFSObject(sdBetObj);
                   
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
    /// Splits the chip evenly over the numbers the bet covers and reports whether any number would
    /// pass STRAIGHTMAX. For example, 100 on a four-number corner adds 25 to each; if one of them
    /// already holds 4990, 4990 + 25 − 5000 = 15 &gt; 0, so the bet is refused.
    /// </summary>
    bool checkMaxBetForStraightBets(int[] betson, double betamt)
    {
        bool flag = false;
        double numberofbets = betson.Length;
        double amtPerBet= betamt/numberofbets;
        for (int ik = 0; ik < betson.Length && !flag; ik++)
        {
            double result = (Utils.getCustomRoundedNumber(doublearrbets[betson[ik]],2) + Utils.getCustomRoundedNumber(amtPerBet,2)) - (STRAIGHTMAX);
            if (result > 0)
            {
                flag = true;
            }
        }

        return flag;
    }
   /// <summary>
   /// Adds an equal share of amt to each covered number, so 30 on a street adds 10 to three
   /// numbers.
   /// </summary>
   private void updateBetamounts(int[] betson,double amt)
   {
       double amtPerBet = amt/ betson.Length;
       for (int ik = 0; ik < betson.Length; ik++)
       {
           doublearrbets[betson[ik]] = doublearrbets[betson[ik]] + amtPerBet;
       }
   }

    /// <summary>
    /// Merges a chip into an existing entry with the same position and type. The merge is refused
    /// if the entry is already at its maximum, the table limit flag is set, the table total would
    /// pass the limit, or the new amount would pass the position or table limit. Otherwise the chip
    /// is charged to the balance and added to totalBet and straight exposure, and the chip label
    /// and SFS amount are updated in place. With 10 on the position, a 5 chip and maximum 100, the
    /// label becomes 15 and the balance drops by 5.
    /// </summary>
    private bool CheckForOverrideBet(string _betPos,int _betType,double amt,int _maxBet)
    {
       
        double temp = 0.0f;
        individualMaxFlag = false;
        totalMaxFlag = false;

        double tempTotalBetAmt = this.totalBet;
        double holdAmount = 0.0;


      
        for (int i = 0; i < allBets.Size(); i++)
        {
            holdAmount = 0;
            SFSObject sdBetObj = (SFSObject)allBets.GetSFSObject(i);
            if ((_betPos == sdBetObj.GetUtfString(betPosition)) && (_betType == sdBetObj.GetInt(betType)))
            {
                // A repeat click on a full position, or any click once the table limit was hit, is
                // refused but still reported as handled, so no second chip is created.
                if (sdBetObj.GetDouble(betAmount) == _maxBet || bIsTableMaxBetLimit)
                {
                    ShowTweenLabel("Max Bet Limit Reached!");
                    return true;

                }
                double tempAmount = amt;
                holdAmount=sdBetObj.GetDouble(betAmount);
                // amt becomes the combined position amount; tempAmount keeps the chip value that
                // is actually charged.
                amt = amt + sdBetObj.GetDouble(betAmount);

                if ((tempAmount + tempTotalBetAmt) > maxTotalBetLimit)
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
                tempTotalBetAmt = tempTotalBetAmt + tempAmount;
                if (tempTotalBetAmt > maxTotalBetLimit)
                {
                  
                    if (!individualMaxFlag)
                    {
                        temp = _maxBet - totalBet;
                        amt = temp + holdAmount;
                    }
                    
                    ShowTweenLabel("amt" + amt + "TempAmt" + tempAmount + "totalBet" + totalBet + "holdAmount" + holdAmount);
                    totalBet = maxTotalBetLimit;
                    bIsTableMaxBetLimit = true;
                    totalMaxFlag = true;
                   
                   
                }
                else
                {
                    totalBet = tempTotalBetAmt;
                }
                if (individualMaxFlag)
                {
                    dBalance = dBalance - tempAmount;
                    int[] arraybets = getnos(_betType, int.Parse(_betPos));
                    updateBetamounts(arraybets, tempAmount);
                }
                else if (totalMaxFlag)
                {
                    dBalance = dBalance - temp;
                    
                    int[] arraybets = getnos(_betType, int.Parse(_betPos));
                    updateBetamounts(arraybets, temp);
                }
                else
                {
                    dBalance = dBalance - tempAmount;
                   
                    int[] arraybets = getnos(_betType, int.Parse(_betPos));
                    updateBetamounts(arraybets, tempAmount);
                }

                 
                balanceLabel.text = string.Empty + string.Format("{0:00.00}", dBalance + fractdBalance);
                totalBetLabel.text = string.Empty + totalBet.ToString();
                // allBetsInfo[i] is the chip object for allBets[i], because both lists are always
                // changed together.
                Transform temp_Obj = allBetsInfo[i].chipsPlaced;
                Text chipsPlacedon = temp_Obj.GetComponentInChildren<Text>();
                chipsPlacedon.text = amt.ToString();
                allBets.GetSFSObject(i).PutDouble(betAmount, amt); 
                GetComponent<AudioSource>().clip = clipSound;
                GetComponent<AudioSource>().Play();



                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Handles server extension responses for this table. "MR" carries the spin result, win amount,
    /// balance and hand id. "refreshChips" carries balance top-ups whose handling depends on where
    /// the clock is.
    /// </summary>
    protected override void OnGameMoveResponse(BaseEvent evt)
    {
        string cmd = (string)evt.Params["cmd"];
        ISFSObject sfsdata = (SFSObject)evt.Params["params"];
        switch (cmd)
        {

            case "MR":
                if (Application.loadedLevelName == loadLevelLabel)
                {
                    // Only the instance registered in HashId reacts to the result.
                    if (this.GetHashCode() == HashId)
                    {
                        // The wheel starts before the result is parsed; a missing or bad result
                        // goes through checkNetWork1.
                        StartWheelRotation();

                        string pos = string.Empty;
                        try
                        {
                            pos = sfsdata.GetUtfString("result");
                        }
                        catch (Exception ex)
                        {
                            checkNetWork1();
                        }
                        try
                        {
                            DestFinalWheelPosition(pos);
                        }
                        catch (Exception ex)
                        {
                            checkNetWork1();
                        }
                        pos = string.Empty;
                        winAmt = sfsdata.GetUtfString("winamount");
                        mrflag = true;
                        refreshatend = false;
                        arrivedBalance = double.Parse(sfsdata.GetUtfString("realchips"));
                        try
                        {
                            string HandIDString = sfsdata.GetUtfString("handid").Trim();
                            // A hand id of "0" marks a round without a history entry. A real id
                            // that has been seen before is treated as a network fault, and new ids
                            // are added to handslist.
                            if (HandIDString != "0")
                            {
                                m_sHandID = HandIDString;

                                if (handslist.Contains(this.m_sHandID.Trim()))
                                {
                                    ShowTweenLabel("Network Disconnected");
                                    checkNetWork1();

                                }
                                else
                                {
                                    handslist.AddFirst(this.m_sHandID.Trim());
                                }
                            }
                            else
                            {
                                m_sHandID="0";
                            }
                        }
                        catch (Exception exc)
                        {
                        }
                        // The result arrives at the end of betting, so the clock is snapped to 40
                        // and FixedUpdate stays in step with the server.
                        setCorrection(40); 
                        sendSpin = true;
                    }
                }
                // Allows AppendPrevResult to record this result once.
                clr = false;
                break;

            case "refreshChips":
               
                if (Application.loadedLevelName == loadLevelLabel)
                {
                    // At second 40 with a result pending, only the new balance is kept.
                    // CheckIfWheelHasStop applies it in place of the "MR" balance.
                    if (tot == 40)
                    {
                        if (mrflag)
                        {
                            tempDBalance = sfsdata.GetDouble("realchips");
                            isRefreshChips = true;
                        }
                    }
                    else if (tot >= 31 && tot <= 40)
                    {
                    }
                    else if (tot > 40)
                    {
                        // After 40, once the wheel has stopped (refreshatend), the amount becomes
                        // a pending refresh credit shown by a blinking button. Further messages
                        // add to the same credit. If the result is still pending, the balance is
                        // kept for the wheel stop instead.
                        if (refreshatend)
                        {
                            isRefreshChips = true;
                            if(!isRefreshTaken){
                            try
                            {
                                 refreshAmt = sfsdata.GetDouble("refreshAmount");
                                    strtBlinkRefresh();
                                isRefreshTaken=true;
                            }
                            catch (Exception exc) { }    
                            }
                          else{
                               double rAmt =sfsdata.GetDouble("refreshAmount");
                               refreshAmt += rAmt;
                                }
                           
                        }
                        else
                        {
                            if (mrflag)
                            {
                                tempDBalance = sfsdata.GetDouble("realchips");
                                isRefreshChips = true;
                              
                            }
                        }
                        
                    }
                    else
                    {
                        // Below 31, the amount always becomes, or is added to, the pending refresh
                        // credit.
                        isRefreshChips = true;
                        if (!isRefreshTaken)
                      {
                            try
                            {
                                refreshAmt = sfsdata.GetDouble("refreshAmount");
                                strtBlinkRefresh();
                               isRefreshTaken=true;
                            }
                            catch (Exception exc) { }
                          }
                        else
                        {
                            double rAmt =sfsdata.GetDouble("refreshAmount");
                            refreshAmt += rAmt;
                        }
                   }
                }

                break;

        }

    }

    /// <summary>
    /// Sends the current allBets array as "MDOS" in an "MD" request to the last joined room and
    /// clears sendFlag so FixedUpdate does not send again.
    /// </summary>
    public override void SendBetDetails()
    {
        sendFlag = false;
        emptyflag = false;

        SFSObject allBetObj = new SFSObject();
        allBetObj.PutSFSArray("MDOS", allBets);

        sfxServer.Send(new ExtensionRequest("MD", allBetObj, sfxServer.LastJoinedRoom));

    }

    /// <summary>
    /// Sends the same "MD" request with an empty array so the server still gets a bet message for a
    /// round without chips.
    /// </summary>
    public void SendEmptyBetDetails()
    {
        
        sendFlag = false;
        emptyflag = true;
        SFSObject allBetObj = new SFSObject();
        allBetObj.PutSFSArray("MDOS", new SFSArray());
        sfxServer.Send(new ExtensionRequest("MD", allBetObj, sfxServer.LastJoinedRoom));
        
    }


    /// <summary>
    /// Feeds the numeric result to the inner wheel and the ball manager and keeps the string for
    /// the history row. The string must parse as an int.
    /// </summary>
    public void DestFinalWheelPosition(string r1Pos , string r2Pos="", string r3Pos="")
    {



        nInnerWheel = int.Parse(r1Pos);
        innerWheel.SetResult(int.Parse(r1Pos));
        ballManager.SetPosition(int.Parse(r1Pos));
       
        m_sBallPos=r1Pos;
        r1Pos = string.Empty;
    }
    /// <summary>
    /// Runs once per result because clr is set here and reset by the "MR" handler. The latest
    /// result is pushed to the front of pr, the five newest are concatenated into the label, and
    /// the hand id and win labels are emptied.
    /// </summary>
    void AppendPrevResult()
    {
        if (!clr)
        {
            pr.AddFirst(results.previewsResult);
            previousResultsLabel.text = string.Empty;
            int i = 0;
            foreach (string objCurrent in pr)
            {
                if (i < 5)
                {
                    previousResultsLabel.text += objCurrent;
                }
                i++;
            }
            hid.text = string.Empty;
            winLabel.text = string.Empty;
            clr = true;
        }

    }
    /// <summary>
    /// Settles a finished spin. The win is rounded and shown, and a history row is written when the
    /// hand id is real. The balance is taken from the "MR" response, or from a refresh balance
    /// captured meanwhile. The chips are hidden but kept in allBets and allBetsInfo for Rebet, and
    /// refreshatend now lets later refresh messages credit the player directly.
    /// </summary>
    public override void CheckIfWheelHasStop()
    {
            numWheelStopMoving++;
            int target = 0;
        // target is 0, so this always passes on the first stop report.
        if (numWheelStopMoving>=target)
        {
            if (bIsSpAm18TimerRoulette)
            {
                GetComponent<SpAm18MiniTimerCloseCam>().SetCamPosition();
            } 
            numWheelStopMoving=0;
            #region pararameters
            // Math.Round to two places, so 12.345 shows as 12.34 under banker's rounding.
            double result = double.Parse(winAmt);
            winAmt = Math.Round(result,2) + string.Empty;
            m_sWon = winAmt;
            if (!m_sHandID.Equals("0"))
            {
                winLabel.text = string.Empty + winAmt;
                hid.text = string.Empty + m_sHandID;
                HistoryContent();
            }
            else
            {
               
                winLabel.text = string.Empty;
                hid.text = ("-----");
            }
            if (!isRefreshChips)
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
            balanceLabel.text = string.Empty + string.Format("{0:00.00}", dBalance + fractdBalance);
         
            if (allBetsInfo !=null)
            {
                // Hiding instead of destroying lets Rebet show the same chips again.
                foreach (betInfo temp_Obj in allBetsInfo)
                {
                    temp_Obj.chipsPlaced.gameObject.SetActive(false);
                  
                }
                totalBetLabel.text = string.Empty;
            }
            bIsWheelRotating = false;
            isWheelRotating = false;
            mrflag = false;
            refreshatend = true;
            winAmt = string.Empty;
            #endregion paramteres



        }
       
    }
    /// <summary>
    /// Shows a message that hides itself after two seconds.
    /// </summary>
    public void ShowTweenLabel( string label)
    { 
       showAlertBox(label,1);
        
    }
    /// <summary>
    /// Same as ShowTweenLabel with the alert set up inline.
    /// </summary>
    public void ShowTweenLabel1(string label)
    {
        this.alert.text = "Alert !";
        AlertBox.SetActive(true);
           
        AlertLabel.GetComponent<Text>().text = label;
              
           
        StartCoroutine(HideAlert());

    }

    /// <summary>
    /// Removes the first chip matching type and position from both lists at the same index, takes
    /// its share off straight exposure and lowers totalBet. Normally the amount is refunded. If
    /// last spin's chips are waiting for a rebet, removing one charges the rest as a rebet instead.
    /// With chips of 10 and 20 pending, removing the 10 leaves totalBet 20, takes 20 from the
    /// balance and hides the rebet button.
    /// </summary>
    public void RemoveBet(int _betType, string _betPos)
    {

        SFSObject sdBetObj = new SFSObject();
        
        int i = 0;
       
        bool flag=false;

        for (int j = 0; j < allBets.Size(); j++)
        {
            sdBetObj = (SFSObject)allBets.GetSFSObject(j);
            if ((sdBetObj.GetInt(betType) == _betType) && (sdBetObj.GetUtfString(betPosition) == _betPos))
            {
                if (!bIsRebetNSpinOn)
                {
                    double eachAmount = sdBetObj.GetDouble(betAmount);
                    clearBetamountsArray(getnos(_betType  ,int.Parse(_betPos)), eachAmount);
                   
                    
                    totalBet = totalBet - eachAmount;
                    totalBetLabel.text = string.Empty + totalBet;
                   
                    dBalance = dBalance + eachAmount;
                    balanceLabel.text = string.Empty + string.Format("{0:00.00}", dBalance + fractdBalance);
                }
                else
                {
                    double eachAmount = sdBetObj.GetDouble(betAmount);
                    clearBetamountsArray(getnos(_betType  , int.Parse(_betPos)), eachAmount);
                   
                    
                    totalBet = totalBet - eachAmount;
                       
                        if (!bIsnewBet)
                        {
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
                balanceLabel.text = string.Empty + string.Format("{0:00.00}", dBalance + fractdBalance);
                Destroy(allBetsInfo[j].chipsPlaced.gameObject);
                i = j;
                flag = true;
                break;
            }
        }
        if (flag)
        {
            allBets.RemoveElementAt(i);
            allBetsInfo.RemoveAt(i);
            // Dropping any chip brings the table back under its limit, so the limit flag is
            // cleared.
            if (bIsTableMaxBetLimit)
            {
                bIsTableMaxBetLimit = false;
            }
        }
        try
        {
            // With no chips left, the clear and double buttons are hidden.
            if (allBets.Size() <= 0 || allBets == null)
            {
                clearButton.SetActive(false);
                doubleButton.SetActive(false);
            }
        }
        catch (Exception exc)
        {

        }
    }
    /// <summary>
    /// Clears every chip, but only while betting is open, the wheel is still, and no refresh is
    /// pending.
    /// </summary>
    public void ClearAllBet()
    {
        if (isWheelRotating)
        {

           
                ShowTweenLabel("Please wait");
                return;
           
        }
        if (isRefreshChips)
        {
           
                ShowTweenLabel("Accept Refresh Amount");
                return;
           
        }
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
    /// <summary>
    /// Starts WaitAndClear by name, so the clear happens when the coroutine resumes rather than
    /// inside the caller.
    /// </summary>
    void AnimateChipClear()
    {
        StartCoroutine("WaitAndClear");
    }
    /// <summary>
    /// Fills the rules panel with each payout getter's value times 10.
    /// </summary>
    void updatePayoutsDetails()
    {
        int payoutmultiplier = 10;
        payoutforstraight.text = string.Empty+WheelGamesPayoutDetails.getStraightBet()*payoutmultiplier;
        payoutforsplit.text = string.Empty + WheelGamesPayoutDetails.getSplitBet()*payoutmultiplier;
        payoutforstreet.text = string.Empty + WheelGamesPayoutDetails.getStreetBet()*payoutmultiplier;
        payoutforcorner.text = string.Empty + WheelGamesPayoutDetails.getCarnorBet()*payoutmultiplier;
        payoutfordozen.text = string.Empty + WheelGamesPayoutDetails.getDozenBet()*payoutmultiplier;
        payoutforevenodd.text = string.Empty + WheelGamesPayoutDetails.getEvenoddBet()*payoutmultiplier;
        payoutforsix.text = string.Empty + WheelGamesPayoutDetails.getSixBet()*payoutmultiplier;
        payoutforzerofivebets.text = string.Empty + WheelGamesPayoutDetails.getDoublezeroonerowBet()*payoutmultiplier;

    }
    void RestorePreviousResults()
    {
        previousResultsLabel.text = string.Empty;
    }


    IEnumerator WaitAndClear()
    {
        yield return new WaitForSeconds(0.0f);
        ClearAllBetOnTable();
    }

    /// <summary>
    /// Removes all entries from allBets, starting at the end, and destroys every chip, re-enabling
    /// its collider. The stake is refunded only when the chips were charged this round (bIsnewBet);
    /// last spin's chips are not refunded. The old total is kept in prevBetTotal. All bet state
    /// returns to a fresh round with bIsInitbet set, so the next send goes through.
    /// </summary>
    protected override void ClearAllBetOnTable()
    {

        int betIndex = allBets.Size() - 1;
        while (allBets.Size() != 0)
        {

            allBets.RemoveElementAt(betIndex);
            betIndex = (allBets.Size() - 1);
        }

        foreach (betInfo temp_Obj in allBetsInfo)
        {
            Destroy(temp_Obj.chipsPlaced.gameObject);
            temp_Obj.betCollider.enabled = true;
        }
        allBetsInfo.Clear();


        if (bIsnewBet)
        {
            dBalance = dBalance + totalBet;
            balanceLabel.text = string.Empty + string.Format("{0:00.00}", dBalance + fractdBalance);
        }
        prevBetTotal = totalBet;// clear storing totalbetamount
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

    /// <summary>
    /// Chip selectors such as this one set betAmt and mark the matching entry of betChips.
    /// lastBetChip is the 1-based index of the selected chip, and 0 means none. The previous chip
    /// is shrunk back and re-enabled. The new one is enlarged and made non-interactable so it
    /// cannot be chosen twice. GameObject.Find only finds active objects with that name.
    /// </summary>
    public void AddChip2()
    {
        betAmt = 2;
        if (lastBetChip != 0)
        {
            betChips[lastBetChip - 1].interactable = true;
            GameObject previousBetChip = GameObject.Find(betChips[lastBetChip - 1].name);
          
            previousBetChip.transform.localScale = new Vector3(1, 1, 1);
            lastBetChip = 1;



            GameObject betChip = GameObject.Find(betChips[lastBetChip - 1].name);
            betChip.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
            betChips[lastBetChip - 1].interactable = false;

        }
        else
        {
            lastBetChip = 1;
            GameObject betChip = GameObject.Find(betChips[lastBetChip - 1].name);
            betChip.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
            betChips[lastBetChip - 1].interactable = false;
        }
    }
    /// <summary>
    /// Same as AddChip2 for the 5 chip at index 2.
    /// </summary>
    public void AddChip5()
    {
        betAmt = 5;
        if (lastBetChip != 0)
        {
            betChips[lastBetChip - 1].interactable = true;
            GameObject previousBetChip = GameObject.Find(betChips[lastBetChip - 1].name);
           
            previousBetChip.transform.localScale = new Vector3(1, 1, 1);
            lastBetChip = 2;



            GameObject betChip = GameObject.Find(betChips[lastBetChip - 1].name);
            betChip.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
            betChips[lastBetChip - 1].interactable = false;

        }
        else
        {
            lastBetChip = 2;
            GameObject betChip = GameObject.Find(betChips[lastBetChip - 1].name);
            betChip.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
            betChips[lastBetChip - 1].interactable = false;
        }
    }
    /// <summary>
    /// Same selection flow for the 10 chip at index 3.
    /// </summary>
    public void AddChip10()
    {
        betAmt = 10;
        if (lastBetChip != 0)
        {
            betChips[lastBetChip - 1].interactable = true;
            GameObject previousBetChip = GameObject.Find(betChips[lastBetChip - 1].name);
           
            previousBetChip.transform.localScale = new Vector3(1, 1, 1);
            lastBetChip = 3;



            GameObject betChip = GameObject.Find(betChips[lastBetChip - 1].name);
            betChip.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
            betChips[lastBetChip - 1].interactable = false;

        }
        else
        {
            lastBetChip = 3;
            GameObject betChip = GameObject.Find(betChips[lastBetChip - 1].name);
            betChip.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
            betChips[lastBetChip - 1].interactable = false;
        }
    }
    /// <summary>
    /// Same selection flow for the 50 chip at index 4.
    /// </summary>
    public void AddChip50()
    {
        betAmt = 50;
        if (lastBetChip != 0)
        {
            betChips[lastBetChip - 1].interactable = true;
            GameObject previousBetChip = GameObject.Find(betChips[lastBetChip - 1].name);
           
            previousBetChip.transform.localScale = new Vector3(1, 1, 1);
            lastBetChip = 4;



            GameObject betChip = GameObject.Find(betChips[lastBetChip - 1].name);
            betChip.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
            betChips[lastBetChip - 1].interactable = false;

        }
        else
        {
            lastBetChip = 4;
            GameObject betChip = GameObject.Find(betChips[lastBetChip - 1].name);
            betChip.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
            betChips[lastBetChip - 1].interactable = false;
        }
    }
    /// <summary>
    /// Same selection flow for the 100 chip at index 5.
    /// </summary>
    public void AddChip100()
    {
        betAmt = 100;
        if (lastBetChip != 0)
        {
            betChips[lastBetChip - 1].interactable = true;
            GameObject previousBetChip = GameObject.Find(betChips[lastBetChip - 1].name);
            
            previousBetChip.transform.localScale = new Vector3(1, 1, 1);
            lastBetChip = 5;



            GameObject betChip = GameObject.Find(betChips[lastBetChip - 1].name);
            betChip.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
            betChips[lastBetChip - 1].interactable = false;

        }
        else
        {
            lastBetChip = 5;
            GameObject betChip = GameObject.Find(betChips[lastBetChip - 1].name);
            betChip.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
            betChips[lastBetChip - 1].interactable = false;
        }
    }
    /// <summary>
    /// Same selection flow for the 500 chip at index 6.
    /// </summary>
    public void AddChip500()
    {
        betAmt = 500;
        if (lastBetChip != 0)
        {
            betChips[lastBetChip - 1].interactable = true;
            GameObject previousBetChip = GameObject.Find(betChips[lastBetChip - 1].name);
           
            previousBetChip.transform.localScale = new Vector3(1, 1, 1);
            lastBetChip = 6;



            GameObject betChip = GameObject.Find(betChips[lastBetChip - 1].name);
            betChip.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
            betChips[lastBetChip - 1].interactable = false;

        }
        else
        {
            lastBetChip = 6;
            GameObject betChip = GameObject.Find(betChips[lastBetChip - 1].name);
            betChip.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
            betChips[lastBetChip - 1].interactable = false;
        }
    }
    /// <summary>
    /// Same selection flow for the 1000 chip at index 7.
    /// </summary>
    public void AddChip1k()
    {
        betAmt = 1000;
        if (lastBetChip != 0)
        {
            betChips[lastBetChip - 1].interactable = true;
            GameObject previousBetChip = GameObject.Find(betChips[lastBetChip - 1].name);
           
            previousBetChip.transform.localScale = new Vector3(1, 1, 1);
            lastBetChip = 7;



            GameObject betChip = GameObject.Find(betChips[lastBetChip - 1].name);
            betChip.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
            betChips[lastBetChip - 1].interactable = false;

        }
        else
        {
            lastBetChip = 7;
            GameObject betChip = GameObject.Find(betChips[lastBetChip - 1].name);
            betChip.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
            betChips[lastBetChip - 1].interactable = false;
        }
    }
    /// <summary>
    /// Same selection flow for the 3000 chip at index 8.
    /// </summary>
    public void AddChip3k()
    {
        betAmt = 3000;
        if (lastBetChip != 0)
        {
            betChips[lastBetChip - 1].interactable = true;
            GameObject previousBetChip = GameObject.Find(betChips[lastBetChip - 1].name);
           
            previousBetChip.transform.localScale = new Vector3(1, 1, 1);
            lastBetChip = 8;



            GameObject betChip = GameObject.Find(betChips[lastBetChip - 1].name);
            betChip.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
            betChips[lastBetChip - 1].interactable = false;//set CLICKABLE PROPERTY TO FALSE

        }
        else
        {
            lastBetChip = 8;
            GameObject betChip = GameObject.Find(betChips[lastBetChip - 1].name);
            betChip.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
            betChips[lastBetChip - 1].interactable = false;//set CLICKABLE PROPERTY TO FALSE
        }
    }
    /// <summary>
    /// Replays last spin's chips. totalBet still holds their total after the spin, so it is charged
    /// if the whole-number balance covers it. The hidden chips are shown again, and bIsRebet makes
    /// second 33 send them. A balance of 100 with a total of 30 leaves 70. If the balance is short,
    /// the chips are cleared instead.
    /// </summary>
    public void Rebet()
    {
        if (!BetAcceptFlag)
        {
            ShowTweenLabel("No More Play Please");
            return;
        }
        if (isRefreshChips)
        {
          
                ShowTweenLabel("Accept Refresh Amount");
                return;
           
        }


        if (!bIsWheelRotating)
        {
            if (dBalance - totalBet >= 0)
            {
                dBalance = dBalance - totalBet;
                balanceLabel.text = string.Empty + string.Format("{0:00.00}", dBalance + fractdBalance);
                bIsnewBet = true;
                bIsInitbet = false;
                AppendPrevResult();
                results.ClearBet();
                bIsRebetNSpinOn = false;
                rebetButton.SetActive(false);
                clearButton.SetActive(true);
                doubleButton.SetActive(true);

                foreach (betInfo temp_Obj in allBetsInfo)
                {
                    temp_Obj.chipsPlaced.gameObject.SetActive(true);

                }
                totalBetLabel.text = string.Empty + prevBetTotal;
                bIsRebet = true;
                winLabel.text = string.Empty;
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
    /// Reports whether doubling any entry would pass the maximum stored with it; an entry of 60
    /// with a maximum of 100 gives 120 and blocks the double.
    /// </summary>
    public bool isAnyBetReachedMaxBet()
    {
        bool flag = false;
        SFSObject sdBetObj = new SFSObject();
        for (int i = 0; i < allBets.Size() && !flag; i++)
        {
            sdBetObj = (SFSObject)allBets.GetSFSObject(i);
            double curBetAmount = sdBetObj.GetDouble(betAmount);
            double maxlimit = sdBetObj.GetInt(maxbetlimit);
            if ((curBetAmount + curBetAmount) > maxlimit)
            {
                flag = true;

            }
        }
        return flag;
    }
    /// <summary>
    /// Blocks doubling if any number's straight exposure would pass STRAIGHTMAX when doubled; a
    /// value exactly equal to the limit is allowed.
    /// </summary>
    private bool canDoubleStraightBets()
    {
        bool flag = true;
        for (int i = 0; i < doublearrbets.Length && flag; i++)
        {
            if ((doublearrbets[i]+doublearrbets[i])> STRAIGHTMAX)
            {//it should be strictly greater than only than restrict it
                flag = false;
            }
        }
        return flag;
    }
    /// <summary>
    /// Doubles every chip on the table after the guards pass. If the chips are last spin's, their
    /// stake is charged again before doubling, which is why the balance check needs twice the
    /// total. With a previous total of 50 and a balance of 90, 100 &gt; 90, so the double is
    /// refused. Each entry is capped at its own maximum, and straight exposure is doubled at the
    /// end.
    /// </summary>
    public void DoubleBet()
    {
        if (isWheelRotating)
        {
          
                ShowTweenLabel("Please wait");
                return;
           
        }
        if (!BetAcceptFlag)
        {
            ShowTweenLabel("No More Play Please");
            return;
        }
        if (isRefreshChips)
        {
          
                ShowTweenLabel("Accept Refresh Amount");
                return;
           
        }
        if(isAnyBetReachedMaxBet()){
           ShowTweenLabel("Some Bets Will Reach MaxBet Limit, While Doing Double");
            return;
        }
        if (!canDoubleStraightBets())
        {
            ShowTweenLabel("Max Straight Bet Reached ");

            return;
        }
        if ((bIsnewBet ? totalBet : totalBet + totalBet) > dBalance)
        {
            ShowTweenLabel("Insufficient Balance!");
            return;
        }
        if (!bIsWheelRotating && (dBalance - totalBet) >= 0 && BetAcceptFlag)
        {
           

         
            // Chips carried over from the last spin are charged once here, then doubled below, and
            // bIsRebet marks them for sending.
            if ((dBalance - totalBet) >= 0 && bIsnewBet==false)//means the second time u r doubling so you need to substract totalbetamount
            {

                dBalance = dBalance - totalBet;
                bIsRebet = true;

            }

            bIsnewBet = true;
            results.ClearBet();
            AppendPrevResult();
            bIsRebetNSpinOn = false;
            SFSObject sdBetObj = new SFSObject();
            for (int i = 0; i < allBets.Size(); i++)
            {
                sdBetObj = (SFSObject)allBets.GetSFSObject(i);
                double curAmount = sdBetObj.GetDouble(betAmount);
                if (totalBet >= maxTotalBetLimit)//double check
                {
                    return;
                }
                if (curAmount == allBetsInfo[i].maxBet)
                {
                    ShowTweenLabel("Max Bet Limit Reached!");
                }
                else
                {
                    double temp = curAmount;
                    // An entry whose double would reach its maximum is raised only to that
                    // maximum, and only the difference is charged.
                    if ((curAmount + curAmount) >= allBetsInfo[i].maxBet)
                    {
                        temp = allBetsInfo[i].maxBet - curAmount;
                        this.totalBet = this.totalBet + temp;
                        curAmount = allBetsInfo[i].maxBet;
                        this.dBalance = dBalance - temp;
                        if (dBalance < 0)
                        {
                            return;
                        }
                        balanceLabel.text = string.Empty + string.Format("{0:00.00}", dBalance + fractdBalance);
                    }
                    else
                    {
                        this.totalBet = this.totalBet + curAmount;
                        this.dBalance = dBalance - curAmount;
                        if (dBalance < 0)
                        {
                            return;
                        }
                        balanceLabel.text = string.Empty + string.Format("{0:00.00}", dBalance + fractdBalance);
                        curAmount = curAmount + curAmount;
                    }
                    if (totalBet > maxTotalBetLimit)
                    {
                        curAmount = maxTotalBetLimit - (this.totalBet - curAmount);
                        this.totalBet = maxTotalBetLimit;
                        this.bIsTableMaxBetLimit = true;
                    }
                    totalBetLabel.text = string.Empty + totalBet.ToString();
                    allBetsInfo[i].chipsPlaced.GetComponentInChildren<Text>().text = curAmount.ToString();
                    allBets.GetSFSObject(i).PutDouble(betAmount, curAmount);




                }
            }
            doubleStriaghtBets();
        }
        else if (!BetAcceptFlag)
        {
          
            ShowTweenLabel("No More Play Please");
        }

    }
    /// <summary>
    /// Doubles every number's straight exposure to match the doubled chips.
    /// </summary>
    private void doubleStriaghtBets()
    {
        for (int i = 0; i < doublearrbets.Length; i++)
        {
            doublearrbets[i]= doublearrbets[i]*2 ;
        }
    }
    /// <summary>
    /// Refresh button handler; it applies the pending credit through stopBlinkRefresh.
    /// </summary>
    public void RefreshChips()
    {
       
        stopBlinkRefresh();
       
    }
    /// <summary>
    /// The coroutine is started by name so stopBlinkRefresh can stop it by name.
    /// </summary>
    void strtBlinkRefresh()
    {
        RefreshButton.SetActive(true);
        StartCoroutine("blinkButton");
    }
    /// <summary>
    /// Stops the blinking, adds the pending credit to the balance and splits it again into whole
    /// and fractional parts. With dBalance 100, a fraction of 0.5 and a credit of 20.25, the result
    /// is 120 and 0.75.
    /// </summary>
    void stopBlinkRefresh()
    {
        StopCoroutine("blinkButton");
        isRefreshChips = false;
       
        RefreshButton.SetActive(false);
        dBalance += refreshAmt;
        refreshAmt = 0;
        double_dBalance  = dBalance +fractdBalance;
        dBalance = (int)double_dBalance;
        fractdBalance = double_dBalance - dBalance;
            
        
        balanceLabel.text = string.Empty + string.Format("{0:00.00}", dBalance + fractdBalance);
        isRefreshTaken = false;
    }
    
    /// <summary>
    /// The timer is positive after the first frame, so the loop runs until the coroutine is
    /// stopped. It swaps sprites every 0.4 seconds and applies the credit by itself once the clock
    /// is between 30 and 39.
    /// </summary>
    IEnumerator blinkButton()
    {
        float timer = 0.0f;
        timer += Time.deltaTime;
        while (timer > 0)
        {
            RefreshButton.GetComponent<Image>().sprite = bingoAtlas.GetSpriteOfName("refresh");
            yield return new WaitForSeconds(0.4f);
            RefreshButton.GetComponent<Image>().sprite = bingoAtlas.GetSpriteOfName("refresh2");
            yield return new WaitForSeconds(0.4f);
            
            if ((tot >= 30) && (tot < 40))
            {
                stopBlinkRefresh();
            
           
            }
        }
    }
    /// <summary>
    /// Leaves the room, asks the server for the chip balance and detaches the response listener.
    /// </summary>
    public void LevelSelect()
    {
       
        sfxServer.Send(new LeaveRoomRequest());
        sfxServer.Send(new ExtensionRequest("getchips", new SFSObject()));

        reset();
    }

    /// <summary>
    /// Detaches the listener so server responses stop reaching this object after it is destroyed.
    /// </summary>
    void OnDestroy()
    {
        reset();
    }

    void reset()
    {
        sfxServer.RemoveEventListener(SFSEvent.EXTENSION_RESPONSE, OnGameMoveResponse);
    }
    /// <summary>
    /// Undoes updateBetamounts for one chip, but subtracts the share only from numbers whose
    /// rounded exposure is at least the rounded share.
    /// </summary>
    void clearBetamountsArray(int [] clearson, double betamt)
    {
        double amtPerBet = betamt / clearson.Length;
        for (int ik = 0; ik < clearson.Length; ik++)
        {
            if(Math.Round(doublearrbets[clearson[ik]]) >= Math.Round(amtPerBet))
            {
                doublearrbets[clearson[ik]] = doublearrbets[clearson[ik]] - amtPerBet ;
            }
        }
    }
    
    /// <summary>
    /// Maps a bet type and position to the wheel numbers it covers. These are indices into
    /// doublearrbets, where 0 and 19 are the zero pockets and 1 to 18 the table numbers. Returns
    /// null for an unknown type, or for an unknown position within OTHERBETS, FIVE, DOZEN or
    /// COLUMN.
    /// </summary>
    public int[] getnos(int bettype, int betpos)
    {
      
        switch (bettype)
        {
            case OTHERBETS://"other bets";
                switch (betpos)
                {

                    // Going by the code, this gives 1, 3, 5, 7, 9 and then 12, 14, 16, 18.
                    case 1:
                        int[] temp4 = new int[9];//1
                        for (int i = 0; i < 9; i++)
                        {
                            if (i < 5)
                            {
                                temp4[i] = (2 * i) + 1;

                            }
                            else
                            {
                                temp4[i] = 2 * (i + 1);
                            }
                        }
                        return temp4;

                    // Going by the code, this gives 2, 4, 6, 8, 10 and then 11, 13, 15, 17.
                    case 2:
                        int[] temp5 = new int[9];//2
                        for (int i = 0; i < 9; i++)
                        {
                            if (i < 5)
                            {
                                temp5[i] = 2 * (i + 1);

                            }
                            else
                            {
                                temp5[i] = (2 * i) + 1;
                            }
                        }
                        return temp5;

                    case 3:
                        int[] temp = new int[9];//3
                        for (int i = 0; i < 9; i++)
                        {
                            temp[i] = 2 * (i + 1);
                        }
                        return temp;

                    case 4:
                        int[] temp1 = new int[9];//oddseven
                        for (int i = 0; i < 9; i++)
                        {
                            temp1[i] = (2 * i) + 1;

                        }
                        return temp1;

                    // Going by the code, this gives numbers 1 to 9; position 6 gives 10 to 18.
                    case 5:
                        int[] temp2 = new int[9];//1to18
                        for (int i = 0; i < 9; i++)
                        {
                            temp2[i] = i + 1;
                        }
                        return temp2;

                    case 6:
                        int[] temp3 = new int[9];//19to36
                        for (int i = 0; i < 9; i++)
                        {
                            temp3[i] = i + 10;
                        }
                        return temp3;
                    default:
                        {

                            return null;

                        }
                }

            case STRAIGHT://"straight up";
                return new int[] { betpos};

            case SPLIT://"2 bets";
                int[] temp0 = new int[2];
                // Positions 1–5, 6–10 and 11–15 are splits between vertically neighbouring
                // numbers: position 1 gives 1 and 4, 6 gives 2 and 5, 11 gives 3 and 6. Positions
                // 16–30 are side-by-side pairs, with k = position − 16 giving 3·(k%6)+1+k/6 and
                // the next number. Position 16 gives 1 and 2; position 22 gives 2 and 3.
                switch ((betpos - 1) / 5)
                {


                    case 0:

                        temp0[0] = (3 * betpos) - 2;
                        temp0[1] = (3 * betpos) + 1;
                        return temp0;

                    case 1:

                        temp0[0] = (3 * (betpos - 5)) - 1;
                        temp0[1] = (3 * (betpos - 5)) + 2;
                        return temp0;

                    case 2:
                        temp0[0] = (3 * (betpos - 10));
                        temp0[1] = (3 * (betpos - 10)) + 3;
                        return temp0;

                    case 3:
                    case 4:
                    case 5:
                        temp0[0] = (3 * ((betpos - 16) % 6)) + 1 + ((betpos - 16) / 6);
                        temp0[1] = (3 * ((betpos - 16) % 6)) + 1 + ((betpos - 16) / 6) + 1;
                        return temp0;
                    default:
                        return temp0;

                }

            // Row p covers 3p−2 to 3p, so position 2 gives 4, 5, 6.
            case STREET://"3 bets";
                int[] temp1b = new int[3];
                temp1b[0] = (3 * betpos) - 2;
                temp1b[1] = (3 * betpos) - 1;
                temp1b[2] = (3 * betpos);
                return temp1b;

            case CORNER://"4 bets";

                int[] temp22 = new int[4];
                // Positions below 6 give the square starting at 3p−2, so position 1 gives 1, 2, 4,
                // 5. Higher positions use m = (p+1)%6, so position 6 gives 2, 3, 5, 6 and position
                // 10 gives 14, 15, 17, 18.
                if (betpos < 6)
                {

                    temp22[0] = (3 * betpos) - 2;
                    temp22[1] = (3 * betpos) - 1;
                    temp22[2] = (3 * betpos) + 1;
                    temp22[3] = (3 * betpos) + 2;
                }
                else
                {
                    temp22[0] = (((3 * (((betpos) + 1) % 6))) - 1);
                    temp22[1] = ((3 * (((betpos) + 1) % 6)));
                    temp22[2] = ((3 * (((betpos) + 1) % 6)) + 2);
                    temp22[3] = ((3 * (((betpos) + 1) % 6)) + 3);
                }
                
                return temp22;
               
            // Positions 1 to 9 give combinations of the zero pockets 0 and 19 with the numbers 1
            // to 3; position 9 covers all five.
            case FIVE://"5 bets";
                switch (betpos)
                {

                    case 1:
                        int[] temp5a = new int[2];
                        temp5a[0] = 0;
                       temp5a [1]= 19;
                        return temp5a;

                    case 2:
                        int[] temp5 = new int[2];//0--0,1
                        temp5[0] = 0;
                        temp5[1]= 1;
                        return temp5;

                    case 3:
                        int[] temp5b = new int[2];//2--0,2
                        temp5b[0] = 0;
                        temp5b[1]= 2;
                        return temp5b;

                    case 4:
                        int[] temp5c = new int[2];
                        temp5c[0] = 2;
                        temp5c[1]= 19;
                        return temp5c;

                    case 5:
                        int[] temp5d = new int[2];
                        temp5d[0] = 3;
                        temp5d[1]= 19;
                        return temp5d;

                    case 6:
                        int[] temp5e = new int[3];
                        temp5e[0] = 0;
                        temp5e[1]= 1;
                        temp5e[2]= 2;
                        return temp5e;

                    case 7:
                        int[] temp5f = new int[3];
                        temp5f[0] = 0;
                        temp5f[1] = 19;
                        temp5f[2] = 2;
                        return temp5f;

                    case 8:
                        int[] temp5g = new int[3];
                        temp5g[0] = 2;
                        temp5g[1] = 19;
                        temp5g[2] = 3;
                        return temp5g;
                    case 9:
                        int[] temp5h = new int[5];
                        temp5h[0] = 0;
                        temp5h[1] = 19;
                        temp5h[2] = 1;
                        temp5h[3] = 2;
                        temp5h[4] = 3;
                        return temp5h;
                    default:
                        {
                            return null;
                        }

                }
                
            // Two adjacent rows of three numbers starting at 3p−2, so position 1 covers 1 to 6.
            case LINE: //six bets
                int[] temp33 = new int[6];
                temp33[0]=( 3 * betpos) - 2;
                temp33[1]=( 3 * betpos) - 1;
                temp33[2]=3 * betpos;
                temp33[3]=3 * betpos + 1;
                temp33[4]=3 * betpos + 2;
                temp33[5]= 3 * betpos + 3;
                return temp33;

            // Each dozen position here covers six consecutive numbers: 1–6, 7–12 or 13–18.
            case DOZEN:
                switch (betpos)
                {
                    case 1://"1st Dozen";
                        int[] temp31 = new int[6];//1 to 6
                       for(int i=0;i<6;i++)
                       {
                           temp31[i]=i+1;
                       }
                        return temp31;

                    case 2://"2nd doen";
                        int[] temp32 = new int[6];//7 to 12
                        for (int i = 0; i < 6; i++)
                        {
                            temp32[i] = 6+(i + 1);
                        }
                        return temp32;

                    case 3://"3rd dozen";
                        int[] temp34 = new int[6];//13 to 18
                        for (int i = 0; i < 6; i++)
                        {
                            temp34[i] = 12+(i + 1);
                        }
                        return temp34;
                    default:
                        return null;
                }

            // Column position c covers every third number starting at c, so column 1 is 1, 4, 7,
            // 10, 13, 16.
            case COLUMN:
                switch (betpos) 
                {
                    case 1://"1st Column";
                        int[] temp51= new int[6];
                        for (int i = 0; i < 6; i++)
                        {
                            temp51[i]=(3*i)+1;
                        }
                        return temp51;

                    case 2://"2nd Column";
                        int[] temp61 = new int[6];
                        for (int i = 0; i < 6; i++)
                        {
                            temp61[i]=(3*i)+2;
                        }
                        return temp61;

                    case 3://"3rd Column";
                        int[] temp71 = new int[6];
                        for (int i = 0; i < 6; i++)
                        {
                           temp71[i]=3*i+3;
                        }
                        return temp71;
                    default:
                        return null;
                }

            default:
                return null;

        } 

    }

    /// <summary>
    /// Called at the start of every spin so the main camera's zoom is reset before the wheel turns.
    /// </summary>
    void ZoomPositions()
    {
        //zoom reset
        m_oZoom.ResetZoom();


    }

    /// <summary>
    /// Puts the wheel and UI cameras back to one fixed field of view, size and position.
    /// </summary>
    public void OriginalCamerPositions()
    {
        m_gWheelCam.GetComponent<Camera>().fieldOfView = 51.1665f;
        m_gUICam.GetComponent<Camera>().orthographicSize = 1.0f;
        m_gWheelCam.transform.localPosition = new Vector3(-568.9983f, -1162.178f, 1253.202f);
        m_gUICam.transform.localPosition = new Vector3(0f, -865.0801f, 0f);

    }



   


   
    /// <summary>
    /// These overrides expose the selected chip amount, the table-limit flag and the spin state to
    /// the base manager.
    /// </summary>
    public override double BetAmt()
    {
        return (betAmt);
    }

    public override bool BIsTableMaxBetLimit()
    {
        return (bIsTableMaxBetLimit);
    }

    public override bool BIsWheelRotating()
    {
        return (bIsWheelRotating);
    }

   

    


}
