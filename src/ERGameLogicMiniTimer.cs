/*
 * Runs one client's side of a timed roulette round. FixedUpdate turns a shared stopwatch plus a
 * server time offset into the round second tot. Bets are open from 0 to 40, and the bets are sent
 * to the server at second 37. After 40 the round stays closed until
 * networkManager.Rouletteminitimervalue. Chips placed through AddSFSBetObject are kept in two
 * index-aligned lists: allBets, which is sent to the server, and allBetsInfo, the chips on screen.
 * doublearrbets holds the per-number stake that caps straight play. A server "MR" reply starts the
 * wheel and stores the result. CheckIfWheelHasStop then applies the balance and history, and the
 * pause and focus handlers resync the clock.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using Sfs2X.Entities.Data;
using Sfs2X.Core;
using Sfs2X.Requests;
using System;
using System.Threading;

/// <summary>
/// Fields such as totalBet, prevBetTotal, allBets, allBetsInfo, betAmt, betChips, lastBetChip,
/// sfxServer and the betType/betPosition/betAmount key strings are not declared here and come from
/// ERGameManagerMiniTimer.
/// </summary>
public class ERGameLogicMiniTimer : ERGameManagerMiniTimer
{


    #region bet Constants
    /// <summary>
    /// Bet type codes as received in _betType and stored in each allBets entry; getnos switches on
    /// them to list the wheel numbers a bet covers.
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
    #endregion

    #region Local variables -Roulette

    public string num = "0";
    /// <summary>
    /// The balance is kept in three parts: double_dBalance is the full server value, dBalance is
    /// its part truncated by an int cast that all bet debits and refunds act on, and fractdBalance
    /// is the rest, added back only for display. For example, 125.75 gives dBalance 125 and
    /// fractdBalance 0.75.
    /// </summary>
    private double double_dBalance = 0.0;
    private double dBalance = 0.0; //double - Balance
    private double fractdBalance = 0.0; //double - Balance
    public ERBaseRotationMiniTimer innerWheel; //Inner wheel chord image
    public ERBaseRotationMiniTimer baseWheel; //Base wheel image
    /// <summary>
    /// Win amount string from the MR reply; CheckIfWheelHasStop parses it, rounds it to two places
    /// for display and history, and then empties it.
    /// </summary>
    private string winAmt = "0"; //win amount
    /// <summary>
    /// The round second at which FixedUpdate raises sendFlag so that the table's bets go to the
    /// server.
    /// </summary>
    private int sendBetsSecond = 37;
    private ERShowResultsMiniTimer results;
    public GameObject clearButton;
    public GameObject rebetButton;
    public GameObject doubleButton;
    public Text paidAmt; //win amount label controller
    public Text winLabel; //win amount label controller
    public Text previousResultsLabel; //previews results label controller
    public Text balanceLabel; //balance label controller
    public Text playerIDLabel; //player id label controller
    public Text ReloginLabel;
    /// <summary>
    /// Balance from the "realchips" field of the MR reply; CheckIfWheelHasStop applies it only when
    /// no chip refresh is pending.
    /// </summary>
    double arrivedBalance;
    /// <summary>
    /// Together with bIsRebet this decides at send time whether the table's chips count as this
    /// round's stake or are cleared and an empty list is sent instead.
    /// </summary>
    bool bIsInitbet = true;
    //for ball positions
    public Transform ballPosition;    //Ball position -required for detecting the win number

    private bool individualMaxFlag;
    private bool totalMaxFlag;

    public AudioClip clipSound;
    public AudioClip SpinSounds;

    /// <summary>
    /// Ball pose captured in Start; StartWheelRotation puts the ball back here before every spin.
    /// </summary>
    protected Vector3 baseBallPosition;

    ERBallSpeedManagerMiniTimer ballManager;

    /// <summary>
    /// Counter of stop notifications, reset to 0 each time CheckIfWheelHasStop handles a stop.
    /// </summary>
    protected int numWheelStopMoving;

    /// <summary>
    /// Both fields guard the MR handler: it acts only while the scene with this name is loaded and
    /// only in the instance whose hash code Start stored last in the static HashId.
    /// </summary>
    private string loadLevelLabel = "ERouletteMiniTimer";
    private static int HashId = -1;

    #region others
    private int nInnerWheel;
    private bool bIsRebet = false;
    public bool bIsSpAmRoulette = false;
    private GameObject pinkCircle;
    private System.Threading.Timer t;
    /// <summary>
    /// Current second of the round cycle, written by FixedUpdate and OnApplicationFocus. It is
    /// whole seconds held in a float, so the exact == tests against 0, 37 and 40 can match.
    /// </summary>
    private float tot = 0f;
    /// <summary>
    /// Raised by the MR handler and lowered in FixedUpdate and StartWheelRotation.
    /// </summary>
    bool sendSpin = false;
    bool sendFlag = false;
    /// <summary>
    /// Set when the bets are flagged for sending at second 37 and cleared near the end of the cycle
    /// or on refocus, so that each round sends at most once.
    /// </summary>
    private bool sentStatusFlag;
    public Text TimerLabel;
    bool finalRotationFlag = false;
    /// <summary>
    /// Set when tot reaches the end of the cycle; on the next tick FixedUpdate clears it and skips
    /// the send and end checks once.
    /// </summary>
    bool totInitFlag = false;
    /// <summary>
    /// False from StartWheelRotation until the player acts again. While false, the chips on the
    /// table belong to the spun round and their stake has not been debited for a new round, and
    /// clear, rebet, double and remove use it to decide whether to debit or refund.
    /// </summary>
    bool bIsnewBet = true;
    /// <summary>
    /// True only while the countdown is in its open part, 0 up to but not including 40; Rebet,
    /// DoubleBet and ClearAllBet refuse to act when it is false.
    /// </summary>
    bool betAcceptFlag = false;
    bool emptyflag = true;
    /// <summary>
    /// True once a round ends with chips left on the table and the rebet button shows; new chips
    /// are refused until Rebet, RemoveBet or DoubleBet accepts the old stake.
    /// </summary>
    bool bIsRebetNSpinOn = false;

    /// <summary>
    /// Shared by the history and rules windows, so that opening one closes the other first.
    /// </summary>
    bool isWindowopend = false;
    /// <summary>
    /// Balance from a refreshChips message that arrived after the result; CheckIfWheelHasStop uses
    /// it instead of arrivedBalance.
    /// </summary>
    double tempDBalance;
    /// <summary>
    /// While true, history, rules, clear, rebet and double refuse to act until the refresh amount
    /// is accepted.
    /// </summary>
    public bool isRefreshChips = false;
    public GameObject RefreshButton;
    /// <summary>
    /// Sum of refresh amounts waiting to be added to the balance when the player accepts or the
    /// blink times out.
    /// </summary>
    double refreshAmt;
    /// <summary>
    /// Marks that the first refresh amount has been taken and the button is blinking, so later
    /// messages add to refreshAmt instead of replacing it.
    /// </summary>
    bool isRefreshTaken = false;


    #endregion
    #region Rules Window
    public GameObject m_gRulesWindow;
    GameObject AlertBox;
    GameObject AlertLabel;
    public Text alert;
    double minBetAmount = 2;
    #endregion

    #region clicks
    /// <summary>
    /// Filled in Start from the "Disable" and "BetRegion" tags and toggled by EnableClick and
    /// DisableClick.
    /// </summary>
    GameObject[] m_gDisableClick;
    GameObject[] m_gBetRegion;
    #endregion

    #region History Window
    GameObject m_gHistory;
    public Text m_lBallPosLabel;
    public Text m_lPlayLabel;
    public Text m_lWonLabel;
    public Text m_lNoLabel;
    public Text m_lHandIDLabel;
    /// <summary>
    /// Per-round history values: the ball position comes from DestFinalWheelPosition, the win from
    /// CheckIfWheelHasStop and the hand id from the MR reply; HistoryContent writes them out and
    /// empties them.
    /// </summary>
    public string m_sBallPos = string.Empty;
    public string m_sWon = string.Empty;
    public string m_sHandID = string.Empty;
    /// <summary>
    /// flag is 0 until the first history row is written; count numbers the rows.
    /// </summary>
    int flag = 0, count = 0;
    /// <summary>
    /// Makes AppendPrevResult act only once per round; the MR handler sets it back to false.
    /// </summary>
    bool clr = false;
    /// <summary>
    /// Appends one row to each of the five history column labels. Every value is written as "\n"
    /// plus the value, and every call after the first also writes an extra "\n" first, so rows
    /// after the first are separated by a blank line. For example, a first result of 17 makes the
    /// ball label "\n17", and a second result of 5 makes it "\n17\n\n5".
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

        // Wheel position 37 is shown in history as "00".
        if (double.Parse(m_sBallPos) == 37)
        {
            m_lBallPosLabel.text += "\n" + "00";
        }
        else
        {
            m_lBallPosLabel.text += "\n" + m_sBallPos;
        }

        // The stake shown is totalBet at the moment the wheel stops; the table is not cleared
        // until later, so this is still the spun round's stake.
        m_lPlayLabel.text += "\n" + totalBet;
        m_lWonLabel.text += "\n" + m_sWon;
        m_lNoLabel.text += "\n" + count;
        m_lHandIDLabel.text += "\n" + m_sHandID;
        flag = 1;
        // Emptied so that the next round's MR reply and wheel stop fill them again.
        m_sBallPos = string.Empty;
        m_sWon = string.Empty;
        m_sHandID = string.Empty;


    }
    /// <summary>
    /// Previous results, newest first; AppendPrevResult shows the first six.
    /// </summary>
    LinkedList<string> pr = new LinkedList<string>();
    /// <summary>
    /// Hand ids already received. A repeated id in an MR reply is handled as a network fault.
    /// </summary>
    LinkedList<string> handslist = new LinkedList<string>();
    public Button ButtonHistory;
    public Button ButtonRules;
    /// <summary>
    /// Lowered while OnApplicationFocus rewrites the clock and raised again afterwards.
    /// </summary>
    bool clockRunning = true;
    /// <summary>
    /// Set by StartWheelRotation and cleared in CheckIfWheelHasStop. The inherited bIsWheelRotating
    /// is also cleared at second 37 and on refocus, which is why ClearAllBet and DoubleBet test
    /// this field as well.
    /// </summary>
    public bool isWheelRotating = false;
    public GameObject m_CUICamera;
    /// <summary>
    /// Opens the history window unless a chip refresh is waiting to be accepted.
    /// </summary>
    public void ShowHistory()
    {
        if (isRefreshChips)
        {
            ShowTweenLabel("Accept Refresh Amount");
            return;
        }

        // Closing the rules window first keeps at most one window open.
        if (isWindowopend)
        {
            HideRules();
        }
        isWindowopend = true;
        m_gHistory.SetActive(true);
        // A UI camera depth of 2 draws the windows above the table; the hide methods restore depth
        // 1.
        m_CUICamera.GetComponent<Camera>().depth = 2;
        // The table buttons are hidden while a window is open. isclearenable records that clear
        // and double were visible, so that the hide method brings them back.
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
    /// Reverses ShowHistory: restores rebet, or clear and double if they were hidden, and drops the
    /// UI camera back to depth 1.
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
        m_CUICamera.GetComponent<Camera>().depth = 1;
    }
    /// <summary>
    /// Same flow as ShowHistory, but it refreshes the payout labels before showing the rules
    /// window.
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
        updatePayoutsDetails();
        isWindowopend = true;
        m_gRulesWindow.SetActive(true);
        m_CUICamera.GetComponent<Camera>().depth = 2;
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
    /// Reverses ShowRules and restores the buttons that ShowRules hid.
    /// </summary>
    public void HideRules()
    {
        m_gRulesWindow.SetActive(false);
        m_CUICamera.GetComponent<Camera>().depth = 1;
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
    #endregion

    #region BalanceBet Window
    public GameObject m_gBalanceBet;
    #endregion

    #region Chips Bets Objects
    public Transform ChipbetPos;
    /// <summary>
    /// True only while a window has hidden clear and double that were visible before it opened.
    /// </summary>
    bool isclearenable = false;
    #endregion


    #endregion
    #region getchip
    /// <summary>
    /// Returns the integer part only; fractdBalance is not included.
    /// </summary>
    public double getDBalance()
    {
        return dBalance;
    }
    #endregion

    #region Preset Methods

    // Use this for initialization
    protected override void Start()
    {
        // Set Resolution with Respect to Screen
        try
        {
            // Any exception from switching to full screen at the current resolution is ignored.
            Screen.SetResolution(Screen.currentResolution.width, Screen.currentResolution.height, true);
        }
        catch (Exception)
        {
        }
        // Keeps the screen awake for the whole session.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        results = FindObjectOfType(typeof(ERShowResultsMiniTimer)) as ERShowResultsMiniTimer;
        bingoAtlas = otherScript.GetComponent<BingoAtlas>();
        pinkCircle = GameObject.Find("pink_circle");
        // The network manager is found by tag, and its SmartFox client receives every extension
        // reply through OnGameMoveResponse. reset removes that listener again on destroy or on
        // leaving the level.
        networkManager = GameObject.FindGameObjectWithTag("NetworkManager").GetComponent<NetworkManager>();
        sfxServer = networkManager.SfxServer;
        sfxServer.AddEventListener(SFSEvent.EXTENSION_RESPONSE, OnGameMoveResponse);
        m_gDisableClick = GameObject.FindGameObjectsWithTag("Disable");
        m_gBetRegion = GameObject.FindGameObjectsWithTag("BetRegion");
        // GameObject.Find only returns active objects, so the window is looked up before it is
        // hidden.
        m_gHistory = GameObject.Find("HistoryWindow"); m_gHistory.SetActive(false);
        // allBets and allBetsInfo are created empty here and must stay index-aligned: entry i in
        // each list describes the same bet.
        allBets = new SFSArray();
        allBetsInfo = new List<betInfo>();

        //--inner Ball
        baseBallPosition = ballPosition.position;
        // The ball speed manager sits on the ball's parent object.
        ballManager = ballPosition.parent.GetComponent<ERBallSpeedManagerMiniTimer>();
        // Table-wide stake limit checked by AddSFSBetObject, CheckForOverrideBet and DoubleBet.
        maxTotalBetLimit = 1000000;
        bIsSpAmRoulette = true;
        clearButton.SetActive(false);
        doubleButton.SetActive(false);
        GetComponent<AudioSource>().clip = clipSound;
        playerIDLabel.text = networkManager.userID;
        // Records this instance as the one whose MR replies are handled.
        HashId = this.GetHashCode();
        // The balance is read through a coroutine that waits 0.01 seconds before reading
        // networkManager.DRealChips.
        StartCoroutine(GetBalance());


        m_gRulesWindow.SetActive(false);
        RefreshButton.SetActive(false);

        rebetButton.SetActive(false);
        try
        {
            // Looked up while still active so that hideAlertBox can deactivate the box right
            // after; a failed lookup is ignored.
            AlertBox = GameObject.Find("AlertBox");
            AlertLabel = GameObject.Find("AlertMsg");
        }
        catch (Exception)
        {
        };
        hideAlertBox();

        initmaxbets();
        ButtonHistory.interactable = true;
        ButtonRules.interactable = true;

        m_oZoom = Camera.main.GetComponent<ZoomLatest>();

        // Removes every ButtonScript component in the scene, and below every EventTrigger attached
        // to a Button, so that these Button objects respond only through their own click handlers.
        ButtonScript[] allScripts = FindObjectsOfType<ButtonScript>();
        Debug.Log("Total button Script:" + allScripts.Length);
        foreach (ButtonScript A in allScripts)
        {
            Destroy(A.GetComponent<ButtonScript>());
        }

        Button[] allButton = FindObjectsOfType<Button>();
        Debug.Log("Total button:" + allButton.Length);
        foreach (Button B in allButton)
        {
            if (B.gameObject.GetComponent<UnityEngine.EventSystems.EventTrigger>())
            {
                Destroy(B.gameObject.GetComponent<UnityEngine.EventSystems.EventTrigger>());
            }
        }
    }

    /// <summary>
    /// Resets the main camera zoom; StartWheelRotation calls it at every spin.
    /// </summary>
    void ZoomPositions()
    {
        m_oZoom.ResetZoom();
    }


    /// <summary>
    /// Handles only the pause itself; on resume both branches are skipped because both require
    /// paused to be true.
    /// </summary>
    void OnApplicationPause(bool pauseStatus)
    {
        paused = pauseStatus;
        SFSObject obj = new SFSObject();
        // While the wheel is spinning, or once the round is closed (tot 40 or later), the client
        // sends "sitidle" with the current second, leaves the room and sets iswheeltime, so that
        // OnApplicationFocus rejoins instead of resyncing.
        if ((bIsWheelRotating && paused) || (tot >= 40 && paused))
        {
            obj.PutInt("clockvalue", (int)tot);
            sfxServer.Send(new ExtensionRequest("sitidle", obj));
            sfxServer.Send(new LeaveRoomRequest());
            iswheeltime = true;
            sitIdleSent = true;


        }
        else if (paused)
        {
            // Records when the pause began, as stopwatch seconds and as wall-clock time;
            // OnApplicationFocus uses both to work out how long the app was away.
            pauseElaps = (int)(NetworkManager.st.ElapsedMilliseconds / 1000);
            sdt = System.DateTime.Now;
            // With betting still open (tot below 35), clear and double are hidden;
            // OnApplicationFocus or the tot 0 check shows them again.
            if (tot < 35)
            {
                clearButton.SetActive(false);
                doubleButton.SetActive(false);
            }
            ButtonHistory.interactable = false;
            ButtonRules.interactable = false;
            obj.PutInt("clockvalue", (int)tot);
            sfxServer.Send(new ExtensionRequest("sitidle", obj));

            sitIdleSent = true;
        }
    }
    /// <summary>
    /// State shared by OnApplicationPause and OnApplicationFocus; correction is also used by
    /// FixedUpdate and setCorrection.
    /// </summary>
    bool paused = false, ispaused = false,isfocused=false,iswheeltime=false;
    DateTime sdt, edt;
    bool sitIdleSent = false;
    int pauseElaps = 0, idleTime = 0, correction = 0;

    /// <summary>
    /// Resumes after a pause along one of two paths. If the wheel was spinning or the room was
    /// left, it sends "sitactive" and rejoins the last room. Otherwise it moves the clock forward
    /// by the time spent away and restores the buttons that fit the current round second.
    /// </summary>
    void OnApplicationFocus(bool focusStatus)
    {
        #region Code
        isfocused = focusStatus;
        // Shown on every focus change, including when focus is lost.
        ShowTweenLabel1("\tPlease wait\n ");


        // The rejoin path, taken when OnApplicationPause left the room or the wheel was spinning.
        if ((bIsWheelRotating && isfocused && sitIdleSent) || (iswheeltime && isfocused && sitIdleSent))
        {
            bIsWheelRotating = false;
            sfxServer.Send(new ExtensionRequest("sitactive", new SFSObject()));
            networkManager.LastJoinRoom();
            ShowTweenLabel("\tPlease wait\n refreshing the screen");

            iswheeltime = false;
            sitIdleSent = false;

        }
        else if (isfocused && sitIdleSent)
        {
            clockRunning = false;
            edt = System.DateTime.Now;
            // Whole wall-clock seconds since the pause began.
            idleTime = (int)(edt - sdt).TotalSeconds;
            // Hands the network manager the stopwatch seconds at pause time plus the seconds away,
            // less one. For example, a pause at stopwatch second 12 with 20 seconds away and no
            // correction passes 31.
            networkManager.setMiniTimerValue(correction + pauseElaps + idleTime-1);
            // tot is rebuilt from the same formula FixedUpdate uses, so the checks below see the
            // resumed second.
            tot = ((int)(NetworkManager.st.ElapsedMilliseconds / 1000)) + networkManager.getTimeValue;
            clockRunning = true;
            sentStatusFlag = false;
            sfxServer.Send(new ExtensionRequest("sitactive", new SFSObject()));
            ShowTweenLabel1("\tPlease wait\n ");
            ispaused = true;


            // Betting is still open (second 1 to 34). If chips are staked and no rebet is pending,
            // clear and double return and bIsRebet makes the stake go out at second 37; otherwise
            // the stake is reset and a waiting refresh is applied at once.
            if ((tot > 0) && (tot < 35))
            {
                if (totalBet > 0 && rebetButton.active == false)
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
                    // bIsInitbet is true only when nothing is staked, so that at second 37 an
                    // empty list is sent instead of the table being cleared.
                    bIsInitbet = totalBet == 0;
                    if (isRefreshChips) { stopBlinkRefresh(); }

                }}
            // The round is closed: the history and rules buttons come back, and bets stay refused
            // and any pending refresh is applied.
            if ((tot > 40) && (tot < networkManager.Rouletteminitimervalue))
            {
                ButtonHistory.interactable = true;
                ButtonRules.interactable = true;
                betAcceptFlag = false;
                ispaused = true;
                if (isRefreshChips) { stopBlinkRefresh(); }

            }
            clockRunning = true;
            sitIdleSent = false;
        }
        #endregion
    }

    /// <summary>
    /// Zeroes all 38 per-number stake totals; it runs at start and whenever the table is cleared.
    /// </summary>
    void initmaxbets()
    {
        for (int i = 0; i < doublearrbets.Length; i++)
        {
            doublearrbets[i] = 0;
        }
    }



    #region hid

    void hideAlertBox()
    {
        alert.text = "";
        AlertBox.SetActive(false);
        AlertLabel.GetComponent<Text>().text = "";
    }

    /// <summary>
    /// Type 1 messages hide themselves after two seconds through HideAlert; other types stay until
    /// hideAlertBox is called.
    /// </summary>
    void showAlertBox(string msg, int type)
    {

        alert.text = "Alert !";
        AlertBox.SetActive(true);
        AlertLabel.GetComponent<Text>().text = msg;
        if (type == 1)
            StartCoroutine(HideAlert());
    }
    /// <summary>
    /// Hides whatever alert is showing after two seconds, even if a newer message replaced the one
    /// that started it.
    /// </summary>
    IEnumerator HideAlert()
    {

        yield return new WaitForSeconds(2f);
        hideAlertBox();

    }


    #endregion


    //enable click
    public void EnableClick()
    {

        // Enables the Button components under each "Disable"-tagged object and reactivates every
        // bet region.
        foreach (GameObject item in m_gDisableClick)
        {
            Component[] Buttons = item.GetComponentsInChildren(typeof(Button));
            foreach (Button comp in Buttons)
            {
                comp.enabled = true;
            }
        }

        foreach (GameObject item in m_gBetRegion)
        {
            item.SetActive(true);
        }
    }
    //disable clcik
    public void DisableClick()
    {

        // Mirror of EnableClick: disables those Button components and deactivates the bet regions.
        foreach (GameObject item in m_gDisableClick)
        {
            Component[] Buttons = item.GetComponentsInChildren(typeof(Button));
            foreach (Button comp in Buttons)
            {
                comp.enabled = false;
            }
        }
        foreach (GameObject item in m_gBetRegion)
        {
            item.SetActive(false);
        }
    }
    //get balance form network manager
    IEnumerator GetBalance()
    {
        // Waits briefly before reading DRealChips from the network manager.
        yield return new WaitForSeconds(0.01f);
        double_dBalance = networkManager.DRealChips;
        // The int cast drops the fraction, which is kept separately in fractdBalance.
        dBalance = (int)double_dBalance;
        fractdBalance = double_dBalance - dBalance;
        // The "00.00" format pads to two integer digits and two decimals: 5.5 shows as "05.50".
        balanceLabel.text = "" + string.Format("{0:00.00}", dBalance + fractdBalance); //update balance
    }

    /// <summary>
    /// Read-only view of whether the countdown currently accepts bets.
    /// </summary>
    public bool BetAcceptFlag
    {
        get { return betAcceptFlag; }
    }

    /// <summary>
    /// The D and C keys work as the double and clear buttons, but only while those buttons are
    /// shown.
    /// </summary>
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.D))
        {
            if (doubleButton.active)
            {
                DoubleBet();
            }
        }
        if (Input.GetKeyDown(KeyCode.C))
        {
            if (clearButton.active)
            {
                ClearAllBet();
            }
        }
    }



    /// <summary>
    /// Shifts the network manager's time value so that the clock is treated as being at second v.
    /// correction is the gap between v and the current reading (stopwatch seconds plus
    /// getTimeValue); it is added to timeValue and then zeroed. For example, a reading of 30 + 8 =
    /// 38 with v = 40 adds 2.
    /// </summary>
    void setCorrection(int v)
    {
        correction = v - (((int)(NetworkManager.st.ElapsedMilliseconds / 1000)) + (networkManager.getTimeValue));
        networkManager.timeValue = networkManager.timeValue + correction;
        correction = 0;
    }
    void FixedUpdate()
    {
        // networkManager.waitFlag gates the whole timer. clockRunning is cleared while
        // OnApplicationFocus rewrites the clock, so this loop does not act on a half-updated tot.
        if (clockRunning&& networkManager.waitFlag)
        {
            #region Timer

            // Whole seconds on the shared stopwatch plus any correction. They are passed to
            // setMiniTimerValue and read again before tot is built from them.
            int timerelaps = correction + ((int)(NetworkManager.st.ElapsedMilliseconds / 1000));

            networkManager.setMiniTimerValue(timerelaps);
            timerelaps = correction + ((int)(NetworkManager.st.ElapsedMilliseconds / 1000));
            // All phase decisions below depend on this single value for the current tick.
            tot = timerelaps + networkManager.getTimeValue;

            // Checked every tick: a lost connection shows a persistent alert and asks the network
            // manager to reload the login screen.
            checkNetWork();
            if (baseWheel.getFinalRotationFlag())
            {
                baseWheel.setFinalRotationFlag(false);
            }
            // One-tick skip after the cycle end was reached, so that the send check does not run
            // on that tick.
            if (totInitFlag)
            {
                totInitFlag = false;
            }
            else
            {
                // sendBetsSecond is 37. At tot 37 the bets are sent once per round, and sentStatusFlag
                // stops a resend on later frames that still read 37.
                if (tot == sendBetsSecond && !sentStatusFlag)
                {
                    sendFlag = true;
                    sentStatusFlag = true;
                    // Reaching the send second also clears the inherited spinning flag.
                    bIsWheelRotating = false;
                }

                // Marks the end of the cycle; the next tick is skipped by the totInitFlag branch
                // above.
                if (tot == networkManager.Rouletteminitimervalue)
                {
                    try
                    {
                        totInitFlag = true;
                    }
                    catch (Exception)
                    {
                    }
                }
            }

            // At the start of a round, the prompt depends on whether an old stake is waiting for
            // Rebet.
            if (tot == 0)
            {
                if (totalBet > 0 && rebetButton.active == true)
                {
                    ShowTweenLabel("Please click on Rebet button");
                }
                else
                {
                    ShowTweenLabel("Please Place The Bet");
                }
                // After a resume, clear and double are restored if chips are staked and no rebet
                // is pending.
                if (ispaused)
                {
                    if (totalBet > 0 && rebetButton.active == false)
                    {
                        clearButton.SetActive(true);
                        doubleButton.SetActive(true);
                    }
                }
            }

            // totflag false is the open phase; it is set true at second 40.
            if (!networkManager.totflag)
            {
                if ((tot >= 0) && (tot <= 40))
                {

                    // 40 - tot is the number of seconds left. The circle is yellow with 6 to 15
                    // seconds left (tot 25 to 34), red with 5 or fewer (tot 35 to 40) and green
                    // otherwise. For example, tot 28 leaves 12 seconds, which is yellow.
                    if ((40 - tot <= 15) && (40 - tot > 5))
                    {
                        if (ButtonHistory.interactable == false)
                        {
                            ButtonHistory.interactable = true;
                            ButtonRules.interactable = true;
                        }
                        betAcceptFlag = true;
                        pinkCircle.GetComponent<Image>().color = Color.yellow;
                    }

                    else if (40 - tot <= 5)
                    {
                        // betAcceptFlag is still true from the previous tick only on the first red
                        // tick, so the previous result is appended and the result display cleared
                        // once.
                        if (betAcceptFlag)
                        {
                            AppendPrevResult();
                            results.ClearBet();
                        }
                        betAcceptFlag = false;
                        pinkCircle.GetComponent<Image>().color = Color.red;
                        ButtonHistory.interactable = false;
                        ButtonRules.interactable = false;
                        // Open windows are closed so that nothing covers the table while the bets
                        // are locked.
                        if (isWindowopend)
                        {
                            HideHistory();
                            HideRules();
                        }
                    }
                    else
                    {
                        if (ButtonHistory.interactable == false)
                        {
                            ButtonHistory.interactable = true;
                            ButtonRules.interactable = true;
                        }
                        betAcceptFlag = true;
                        pinkCircle.GetComponent<Image>().color = Color.green;
                    }
                    // The circle empties in step with the clock: tot 10 gives a fill of 0.75, tot
                    // 30 gives 0.25.
                    pinkCircle.GetComponent<Image>().fillAmount = 1f - (tot / 40f);
                    // Second 40 ends the open phase and stops bets for the rest of the cycle.
                    if (tot == 40)
                    {
                        networkManager.totflag = true;
                        betAcceptFlag = false;
                    }
                    TimerLabel.text = "Time Left: " + (40 - tot);
                }
            }
            else
            {

                // During the closed phase the timer text and the circle are blanked.
                if (tot > 40 && tot <= networkManager.Rouletteminitimervalue)
                {
                    betAcceptFlag = false;
                    pinkCircle.GetComponent<Image>().color = Color.clear;
                    TimerLabel.text = " ";
                    pinkCircle.GetComponent<Image>().fillAmount = 0;
                }
                // From one second before the cycle end, the send guard is reset for the next
                // round. The table is cleared if the balance cannot cover the last stake;
                // otherwise a nonzero stake stays and the rebet button is offered. This runs on
                // every tick in that range.
                if (tot >= networkManager.Rouletteminitimervalue - 1)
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
            #endregion


                // The spin request raised by the MR handler is lowered here; nothing else is done
                // with it in this method.
                if (sendSpin)
                {
                    try
                    {
                        sendSpin = false;


                    }
                    catch (Exception)
                    {
                    }
                }
                // sendFlag is lowered only inside SendBetDetails or SendEmptyBetDetails, so an
                // exception before either call leaves it raised and the send is tried again on the
                // next tick.
                if (sendFlag)
                {
                    try
                    {
                        // The stake counts for this round only when it was re-bet or placed fresh.
                        // A nonzero stake is sent, and an empty table sends an empty list.
                        if (bIsRebet || bIsInitbet)
                        {
                            if (bIsRebet)
                                bIsRebet = false;
                            if (totalBet > 0)
                                bIsInitbet = false;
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
                            // Chips left from the previous round that were neither re-bet nor
                            // changed are removed and an empty list is sent.
                            ClearAllBetOnTable();
                            SendEmptyBetDetails();
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
        }
    }


    /// <summary>
    /// Takes the reload path only when the SmartFox client reports that it is disconnected.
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
    /// Same reaction as checkNetWork, but without checking the connection; the MR handler uses it
    /// when a reply cannot be read or repeats a hand id.
    /// </summary>
    void checkNetWork1()
    {
        showAlertBox("Please Wait Network is not Responding", 2);
        networkManager.reLoadLoginScreen();
    }
    /// <summary>
    /// Shows a self-hiding alert and loads the first scene in the build.
    /// </summary>
    void reLoadLoginScreen()
    {
        showAlertBox("ReLogin Again", 1);
        Application.LoadLevel(0);
    }



    //check for bet validation- Chech if balance is enough for the number of chips

    private bool checkValidness(int bettype, string betpos, int minBet, int maxBet, double betAmt)
    {
        // Every check runs, so several messages can fire and the last one shown wins. The result
        // is false if any check failed.
        bool result = true;
        if (totalBet >= maxTotalBetLimit)
        {
            ShowTweenLabel("Max Bet Limit Reached!");
            result = false;
        }
        if (dBalance <= 0 || betAmt > dBalance)
        {
            ShowTweenLabel("Insufficient Balance To Place Bet");
            result = false;
        }
        // The minimum applies to the amount already on this spot plus the new chip. For example,
        // with a minimum of 10, a first chip of 5 fails because 0 + 5 < 10.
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

            result = false;
        }
        // Only the amount already on the spot is compared with the maximum; a chip that would pass
        // the maximum is cut down later in AddSFSBetObject.
        if (getBetAmtOnPos(bettype, betpos) >= maxBet)
        {
            ShowTweenLabel("Maximum Bet Amount is :" + maxBet);
            result = false;
        }
        return result;
    }

    /// <summary>
    /// Sums the amounts of every allBets entry whose position string and bet type both match,
    /// giving 0 when none does.
    /// </summary>
    double getBetAmtOnPos(int bettype, string betPos)
    {
        double amt = 0;

        SFSObject b = new SFSObject();
        for (int i = 0; i < allBets.Size(); i++)
        {
            b = (SFSObject)allBets.GetSFSObject(i);
            if (betPos == b.GetUtfString(betPosition))
            {
                if (bettype == b.GetInt(betType))
                {
                    amt += b.GetDouble(betAmount);
                }
            }
        }

        return amt;
    }


    //check for a new bet - Re-Bet button and clear button handling.

    private bool checkNclearReBet()
    {
        // Returns true when the balance covers the previous round's stake. Otherwise it clears the
        // table and moves the last result into the previous results.
        bool result = false;
        if (dBalance < prevBetTotal)
        {
            ClearAllBetOnTable();
            AppendPrevResult();
        }
        else
        {
            result = true;
        }
        return result;
    }
    /// <summary>
    /// Stake per wheel number, indexed 0 to 37, where 37 is the position history shows as "00".
    /// Each bet adds an equal share to every number it covers.
    /// </summary>
    private double[] doublearrbets = new double[38];

    /// <summary>
    /// Cap on any single number's share in doublearrbets, used by checkMaxBetForStraightBets and
    /// canDoubleStraightBets.
    /// </summary>
    private double STRAIGHTMAX = 10000;
    private double OUTSTRAIGHTMAX = 50000;
    //add chips on bet  
    public override void AddSFSBetObject(int _betType, string _betPos, Vector3 _betPosition, ref Collider _betCollider, int _minBet, int _maxBet)
    {
        // A pending rebet prompt blocks new chips until the old stake is settled.
        if (bIsRebetNSpinOn)
        {
            ShowTweenLabel("Please Click on Rebet button");
            return;
        }
        // _betPos must parse as an int, because getnos maps it to the covered numbers for the
        // per-number cap.
        if (checkMaxBetForStraightBets(getnos(_betType, int.Parse(_betPos)), betAmt))
        {
            ShowTweenLabel("Straight play should be less than " + STRAIGHTMAX);
            return;
        }
        // A result still on display is cleared and moved to the previous results before the first
        // new chip.
        if (results.isAnim)
        {
            results.ClearBet();
            AppendPrevResult();
        }
        winLabel.text = string.Empty;
        if (checkValidness(_betType, _betPos, _minBet, _maxBet, betAmt))
        {
            // The first chip after a spin settles the old stake. If it is affordable, it is
            // debited again and marked for sending; otherwise checkNclearReBet has already cleared
            // the table.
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
            double amt;
            amt = betAmt;
            // The chip is cut to the spot's maximum: a 100 chip on a spot with a maximum of 50
            // places 50.
            if (amt > _maxBet)
            {
                amt = _maxBet;
                ShowTweenLabel("Max Bet Limit Reached!");
            }
            // A chip larger than the balance is cut to the whole balance, as long as the spot
            // total would still exceed the minimum. For example, a balance of 30, a chip of 50 and
            // a minimum of 2 places 30.
            if (amt > dBalance)
            {
                if (getBetAmtOnPos(_betType, _betPos) + dBalance > _minBet)
                    amt = dBalance;
                else
                {
                    ShowTweenLabel("Insufficient balance to play");
                    return;
                }

            }
            // When the spot already holds a chip, CheckForOverrideBet merges the new amount into
            // it and returns true; only on false is a new chip created.
            if (!CheckForOverrideBet(_betPos, _betType, amt, _maxBet))
            {

                // The whole chip is refused, without any partial amount, when it would push the
                // table total over maxTotalBetLimit.
                if ((totalBet + amt) > maxTotalBetLimit)
                {
                    ShowTweenLabel("Will Reach Max Total Bet Limit With This Chip, So Please Choose Another Chip");
                    return;
                }
                totalBet += amt;
                if (totalBet > maxTotalBetLimit)
                {
                    amt = maxTotalBetLimit - (totalBet - amt);
                    totalBet = maxTotalBetLimit;
                    bIsTableMaxBetLimit = true;
                    ShowTweenLabel("Max Bet Limit Reached!");
                }
                GetComponent<AudioSource>().clip = clipSound;
                GetComponent<AudioSource>().Play();
                totalBetLabel.text = "" + totalBet.ToString();
                dBalance -= amt;
                // Spreads the amount over the covered numbers for the per-number cap.
                int[] allbetonsnos = getnos(_betType, int.Parse(_betPos));
                #region updatebetamounts
                updateBetamounts(allbetonsnos, amt);
                #endregion
                balanceLabel.text = "" + string.Format("{0:00.00}", dBalance + fractdBalance); //update balance
                // The chip object is parented under "BetRegion" and centred on the clicked spot's
                // collider, with its label showing the amount placed.
                Transform chip = Instantiate(ChipObj);
                chip.parent = GameObject.Find("BetRegion").transform;
                chip.localScale = new Vector3(1.5f, 1.5f, 1.5f);
                chip.position = _betCollider.bounds.center;
                chip.localEulerAngles = new Vector3(0, 0, 0);
                Text chipText = chip.GetComponentInChildren<Text>();
                chipText.text = amt.ToString();
                // Both lists are appended together, so that index i refers to the same bet in
                // each; CheckForOverrideBet, RemoveBet and DoubleBet index them that way.
                allBetsInfo.Add(new betInfo(chip, _betCollider, _maxBet));
                SFSObject newBetObj = new SFSObject();
                newBetObj.PutInt(betType, _betType);
                newBetObj.PutUtfString(betPosition, _betPos);
                newBetObj.PutDouble(betAmount, amt);
                newBetObj.PutInt(maxbetlimit, _maxBet);
                allBets.AddSFSObject(newBetObj);
                // The first chip on an empty table brings up clear and double.
                if (!clearButton.active)
                {
                    clearButton.SetActive(true);
                    doubleButton.SetActive(true);
                }
            }
        }
    }


    /// <summary>
    /// Returns true when adding this chip would push any covered number over STRAIGHTMAX. The chip
    /// is divided evenly over the covered numbers. An empty cover list skips the loop and returns
    /// false.
    /// </summary>
    bool checkMaxBetForStraightBets(int[] betson, double betamt)
    {
        bool isSpotPlayReached = false;
        double card = betson.Length;
        double amt = betamt / card;
        for (int i = 0; i < betson.Length && !isSpotPlayReached; i++)
        {
            // Both the current share and the new share are rounded to two places before the sum is
            // compared. For example, a split of 1000 adds 500 to a number already at 9600, giving
            // 100 over the cap.
            double computedValue = Utils.getCustomRoundedNumber(doublearrbets[betson[i]], 2)
                + Utils.getCustomRoundedNumber(amt, 2)
                - STRAIGHTMAX;
            if (computedValue > 0)
            {
                isSpotPlayReached = true;
            }
        }
        return isSpotPlayReached;
    }

    /// <summary>
    /// Adds amt divided by the number of covered numbers to each of them: a street of 100 adds
    /// about 33.33 to each of its three numbers.
    /// </summary>
    void updateBetamounts(int[] betson, double amt)
    {
        double card = betson.Length;
        double cardamt = amt / card;
        for (int i = 0; i < betson.Length; i++)
        {
            doublearrbets[betson[i]] = doublearrbets[betson[i]] + cardamt;
        }
    }
    /// <summary>
    /// Looks for an existing bet with the same position and type. If none exists it returns false.
    /// If one exists it returns true whether the chip was refused or merged, so the caller never
    /// adds a second chip to that spot.
    /// </summary>
    bool CheckForOverrideBet(string _betPos, int _betType, double amt, int _maxBet)
    {
        double temphold = 0;
        individualMaxFlag = false;
        totalMaxFlag = false;
        double temptotalBet = totalBet;
        double holdAmount = 0;
        SFSObject checkBet = new SFSObject();
        for (int i = 0; i < allBets.Size(); i++)
        {
            holdAmount = 0;
            checkBet = (SFSObject)allBets.GetSFSObject(i);
            if (_betPos == checkBet.GetUtfString(betPosition))
            {
                if (_betType == checkBet.GetInt(betType))
                {
                    // A spot already at its maximum, or a table already at its limit, takes no
                    // more.
                    if (checkBet.GetDouble(betAmount) == _maxBet || bIsTableMaxBetLimit)
                    {
                        ShowTweenLabel("Max Bet Limit Reached!");
                        return true;
                    }
                    double tempAmt = amt;
                    holdAmount = checkBet.GetDouble(betAmount);
                    // amt becomes the spot's new total, while tempAmt keeps the chip's own value
                    // for the debit.
                    amt += checkBet.GetDouble(betAmount);
                    #region ErrorMsgForMaximumPlay
                    if (tempAmt + temptotalBet > maxTotalBetLimit)
                    {
                        ShowTweenLabel("Will Reach Total Max Bet Limit With This Chip, So Try With Another Chip!");
                        return true;
                    }
                    #endregion
                    #region ErrorMsgForMaximumPlay
                    if (amt > maxTotalBetLimit)
                    {
                        ShowTweenLabel("Will Reach Max Bet Limit With This Chip, So Try With Another Chip!");
                        return true;
                    }
                    #endregion
                    #region ErrorMsgForMaximumPlay
                    if (amt > _maxBet)
                    {
                        ShowTweenLabel("Will Reach Max Bet Limit With This Chip, So Try With Another Chip!");
                        return true;
                    }
                    #endregion

                    // The table total grows by the chip value. For example, existing 20, chip 10
                    // and totalBet 60 give a spot of 30 and a total of 70.
                    temptotalBet += tempAmt;
                    if (temptotalBet > maxTotalBetLimit)
                    {
                        if (!individualMaxFlag)
                        {
                            temphold = _maxBet - totalBet;
                            amt = temphold + holdAmount;
                        }
                        ShowTweenLabel("amt" + amt + "TempAmt" + tempAmt + "totalBet" + totalBet + "holdAmount" + holdAmount);

                        totalBet = maxTotalBetLimit;
                        bIsTableMaxBetLimit = true;
                        totalMaxFlag = true;

                    }
                    else
                    {
                        totalBet = temptotalBet;
                    }
                    // The balance and the per-number totals are charged for the chip value only,
                    // not for the merged total.
                    if (individualMaxFlag)
                    {

                        dBalance -= tempAmt;
                        int[] allbets = getnos(_betType, int.Parse(_betPos));
                        updateBetamounts(allbets, tempAmt);
                    }
                    else
                    {
                        if (totalMaxFlag)
                        {
                            dBalance -= temphold;
                            int[] allbets = getnos(_betType, int.Parse(_betPos));
                            updateBetamounts(allbets, temphold);
                        }

                        else
                        {
                            dBalance -= tempAmt;
                            int[] allbets = getnos(_betType, int.Parse(_betPos));
                            updateBetamounts(allbets, tempAmt);
                        }
                    }

                    balanceLabel.text = "" + string.Format("{0:00.00}", dBalance + fractdBalance); //update balance
                    totalBetLabel.text = "" + totalBet.ToString();
                    // allBetsInfo[i] is the chip of allBets entry i, so its label and the entry's
                    // amount are both set to the merged total.
                    Transform chip = allBetsInfo[i].chipsPlaced;
                    Text chipText = chip.GetComponentInChildren<Text>();
                    chipText.text = amt.ToString();
                    allBets.GetSFSObject(i).PutDouble(betAmount, amt);
                    GetComponent<AudioSource>().clip = clipSound;
                    GetComponent<AudioSource>().Play();
                    // The merge is done here, so the caller must not create a new chip.
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// True from an MR reply until the wheel stops; refreshChips messages use it to know that a
    /// result has already arrived.
    /// </summary>
    bool mrflag = false;
    //for get the result

    protected override void OnGameMoveResponse(BaseEvent evt)
    {
        // Every SmartFox extension reply arrives here; only "MR" and "refreshChips" are acted on.
        string cmd = (string)evt.Params["cmd"];
        ISFSObject msg = (SFSObject)evt.Params["params"];

        switch (cmd)
        {
            case "MR":// MR for send match result
                // Acts only in the roulette scene and only in the instance registered in Start.
                if (Application.loadedLevelName == loadLevelLabel && this.GetHashCode() == HashId)
                {

                    // The wheel starts before the result is read, so it is already spinning when
                    // the target position is set.
                    StartWheelRotation();

                    string MRRes1 = string.Empty;
                    try
                    {
                        MRRes1 = msg.GetUtfString("result");
                    }
                    catch (Exception)
                    {
                        // An unreadable result or landing position is handled as a lost connection
                        // and leads back to login.
                        checkNetWork1();
                    }
                    try
                    {
                        DestFinalWheelPosition(MRRes1);
                    }
                    catch (Exception)
                    {
                        checkNetWork1();
                    }
                    MRRes1 = string.Empty;
                    winAmt = msg.GetUtfString("winamount");
                    refreshatend = false;
                    mrflag = true;
                    // The post-round balance is stored now and shown only when the wheel stops.
                    arrivedBalance = double.Parse(msg.GetUtfString("realchips"));
                    try
                    {
                        string winhandid = msg.GetUtfString("handid").Trim();

                        // A hand id of "0" means no hand was recorded, so CheckIfWheelHasStop
                        // shows "-----" and writes no history row.
                        if (winhandid != "0")
                        {
                            m_sHandID = winhandid;
                            // A hand id seen before is handled as a network fault and leads back
                            // to login.
                            if (handslist.Contains(m_sHandID.Trim()))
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
                            m_sHandID = "0";
                        }
                    }
                    catch (Exception)
                    {
                    }
                    // The result marks second 40, so the local clock is aligned to it.
                    setCorrection(40);
                    sendSpin = true;
                }
                // Cleared for every MR reply, even one ignored by the guard, so that the next
                // AppendPrevResult acts again.
                clr = false;
                break;

            // How a balance refresh is handled depends on the round second.
            case "refreshChips":
                if (Application.loadedLevelName == loadLevelLabel)
                {
                    // At second 40, with a result already in, the new balance is kept for
                    // CheckIfWheelHasStop to apply.
                    if (tot == 40)
                    {
                        if (mrflag)
                        {
                            tempDBalance = msg.GetDouble("realchips");
                            isRefreshChips = true;
                        }
                    }
                    else
                    if (tot >= 36 && tot <= 40)
                    {
                    }
                    else
                    if (tot > 40)
                    {
                        // Once the wheel has stopped, the refresh amount is offered through a
                        // blinking button. Before that, the balance waits for the wheel stop as at
                        // second 40, provided a result has arrived.
                        if (refreshatend)
                        {
                            isRefreshChips = true;
                            if (!isRefreshTaken)
                            {
                                try
                                {
                                    refreshAmt = msg.GetDouble("refreshAmount");
                                    strtBlinkRefresh();
                                    isRefreshTaken = true;
                                }
                                catch (Exception)
                                {

                                }

                            }
                            else
                            {
                                // Later refreshes add up: 50 and then 25 leave 75 to be added when
                                // accepted.
                                double tempValue = msg.GetDouble("refreshAmount");
                                refreshAmt = refreshAmt + tempValue;
                            }
                        }
                        else
                        {

                            if (mrflag)
                            {
                                tempDBalance = msg.GetDouble("realchips");
                                isRefreshChips = true;
                            }
                        }
                    }
                    else
                    {
                        // Before second 36 the refresh is offered at once; messages at seconds 36
                        // to 39 are ignored by the empty branch above.
                        isRefreshChips = true;
                        if (!isRefreshTaken)
                        {
                            try
                            {
                                refreshAmt = msg.GetDouble("refreshAmount");
                                strtBlinkRefresh();
                                isRefreshTaken = true;
                            }
                            catch (Exception)
                            {

                            }
                        }
                        else
                        {
                            double tempValue = msg.GetDouble("refreshAmount");
                            refreshAmt = refreshAmt + tempValue;
                        }

                    }
                }
                break;
            default: break; 
        }


    }
    //send all bet details to server
    public override void SendBetDetails()
    {
        // Sends the whole allBets array under "MDOS" with the "MD" command to the last joined
        // room, and lowers sendFlag so that FixedUpdate does not send again.
        sendFlag = false;
        emptyflag = false;
        SFSObject baseObject = new SFSObject();
        baseObject.PutSFSArray("MDOS", allBets);
        sfxServer.Send(new ExtensionRequest("MD", baseObject, sfxServer.LastJoinedRoom));
    }
    //send tell server the balance bet placed by me
    public void SendEmptyBetDetails()
    {
        // Same request as SendBetDetails but with an empty array, telling the server that nothing
        // is staked this round.
        sendFlag = false;
        emptyflag = true;

        SFSObject baseObject = new SFSObject();
        baseObject.PutSFSArray("MDOS", new SFSArray());
        sfxServer.Send(new ExtensionRequest("MD", baseObject, sfxServer.LastJoinedRoom));
    }
    //resuit
    public void DestFinalWheelPosition(string r1Pos, string r2Pos = "", string r3Pos = "")
    {
        // r1Pos must parse as an int; the MR handler catches the exception when it does not.
        nInnerWheel = int.Parse(r1Pos);
        innerWheel.SetResult(int.Parse(r1Pos));

        ballManager.SetPosition(int.Parse(r1Pos));

        // Kept for the history row written when the wheel stops.
        m_sBallPos = r1Pos;

        r1Pos = string.Empty;
    }

    //previous result
    void AppendPrevResult()
    {
        // Puts results.previewsResult at the front of pr and rebuilds the label from the six
        // newest entries joined together. The clr guard limits this to once per round.
        if (!clr)
        {
            pr.AddFirst(results.previewsResult);
            previousResultsLabel.text = "";
            int count=0;
            // Every entry is visited, but only the first six are shown.
            foreach (string s in pr)
            {
                if (count < 6)
                    previousResultsLabel.text += s;
                count++;
            }
            hid.text = "";
            winLabel.text = "";
            clr = true;
        }
    }

    // Start rotation of the wheel
    public override void StartWheelRotation()
    {
        // Prepares the table for a spin. The ball goes back to its start pose, the spin sound
        // loops, and the ball and wheel start.
        sendSpin = false;
        GetComponent<ERCloseCamMiniTimer>().m_bGetBallPos = false;
        ERBaseRotationMiniTimer.m_bkeepRotating = false;
        ZoomPositions();
        GetComponent<AudioSource>().clip = SpinSounds;
        GetComponent<AudioSource>().Play();
        GetComponent<AudioSource>().loop = true;
        // The ball restarts from the pose saved in Start, so every spin begins from the same
        // point.
        ballPosition.position = baseBallPosition;
        ballPosition.rotation = Quaternion.identity;
        bIsWheelRotating = true;
        isWheelRotating = true;
        ballManager.OnBallAddVelocity();
        baseWheel.StartRotating();
        // The spun stake is remembered for Rebet and for checkNclearReBet's affordability test.
        prevBetTotal = totalBet;
        clearButton.SetActive(false);
        doubleButton.SetActive(false);
        rebetButton.SetActive(false);
        // Marks the stake as used by this spin; the next clear, chip, rebet or double treats it as
        // not yet debited for a new round.
        bIsnewBet = false;
    }

    /// <summary>
    /// Selects a chip value of 2 in slot 1. lastBetChip is a 1-based index into betChips, with 0
    /// meaning no chip chosen yet. The old chip is reset to scale 1 and made clickable again, and
    /// the new one is enlarged to 1.3 and made non-clickable to show it is selected.
    /// </summary>
    public void AddChip2()
    {
        betAmt = 2;
        if (lastBetChip != 0)
        {
            betChips[lastBetChip - 1].interactable = true;
            GameObject betchip = GameObject.Find(betChips[lastBetChip - 1].name);
            betchip.transform.localScale = new Vector3(1, 1, 1);
            lastBetChip = 1;
            betchip = GameObject.Find(betChips[lastBetChip - 1].name);
            betchip.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
            betChips[lastBetChip - 1].interactable = false;
        }
        else
        {
            lastBetChip = 1;
            GameObject betchip = GameObject.Find(betChips[lastBetChip - 1].name);
            betchip.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
            betChips[lastBetChip - 1].interactable = false;
        }
    }
    /// <summary>
    /// Same selection flow as AddChip2, for a value of 5 in slot 2.
    /// </summary>
    public void AddChip5()
    {
        betAmt = 5;
        if (lastBetChip != 0)
        {
            betChips[lastBetChip - 1].interactable = true;
            GameObject betchip = GameObject.Find(betChips[lastBetChip - 1].name);
            betchip.transform.localScale = new Vector3(1, 1, 1);
            lastBetChip = 2;
            betchip = GameObject.Find(betChips[lastBetChip - 1].name);
            betchip.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
            betChips[lastBetChip - 1].interactable = false;
        }
        else
        {
            lastBetChip = 2;
            GameObject betchip = GameObject.Find(betChips[lastBetChip - 1].name);
            betchip.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
            betChips[lastBetChip - 1].interactable = false;
        }
    }
    /// <summary>
    /// Same selection flow, for a value of 10 in slot 3.
    /// </summary>
    public void AddChip10()
    {
        betAmt = 10;
        if (lastBetChip != 0)
        {
            betChips[lastBetChip - 1].interactable = true;
            GameObject betchip = GameObject.Find(betChips[lastBetChip - 1].name);
            betchip.transform.localScale = new Vector3(1, 1, 1);
            lastBetChip = 3;
            betchip = GameObject.Find(betChips[lastBetChip - 1].name);
            betchip.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
            betChips[lastBetChip - 1].interactable = false;
        }
        else
        {
            lastBetChip = 3;
            GameObject betchip = GameObject.Find(betChips[lastBetChip - 1].name);
            betchip.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
            betChips[lastBetChip - 1].interactable = false;
        }
    }
    /// <summary>
    /// Same selection flow, for a value of 50 in slot 4.
    /// </summary>
    public void AddChip50()
    {
        betAmt = 50;
        if (lastBetChip != 0)
        {
            betChips[lastBetChip - 1].interactable = true;
            GameObject betchip = GameObject.Find(betChips[lastBetChip - 1].name);
            betchip.transform.localScale = new Vector3(1, 1, 1);
            lastBetChip = 4;
            betchip = GameObject.Find(betChips[lastBetChip - 1].name);
            betchip.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
            betChips[lastBetChip - 1].interactable = false;
        }
        else
        {
            lastBetChip = 4;
            GameObject betchip = GameObject.Find(betChips[lastBetChip - 1].name);
            betchip.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
            betChips[lastBetChip - 1].interactable = false;
        }
    }
    /// <summary>
    /// Same selection flow, for a value of 100 in slot 5.
    /// </summary>
    public void AddChip100()
    {
        betAmt = 100;
        if (lastBetChip != 0)
        {
            betChips[lastBetChip - 1].interactable = true;
            GameObject betchip = GameObject.Find(betChips[lastBetChip - 1].name);
            betchip.transform.localScale = new Vector3(1, 1, 1);
            lastBetChip = 5;
            betchip = GameObject.Find(betChips[lastBetChip - 1].name);
            betchip.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
            betChips[lastBetChip - 1].interactable = false;
        }
        else
        {
            lastBetChip = 5;
            GameObject betchip = GameObject.Find(betChips[lastBetChip - 1].name);
            betchip.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
            betChips[lastBetChip - 1].interactable = false;
        }
    }
    /// <summary>
    /// Same selection flow, for a value of 500 in slot 6.
    /// </summary>
    public void AddChip500()
    {
        betAmt = 500;
        if (lastBetChip != 0)
        {
            betChips[lastBetChip - 1].interactable = true;
            GameObject betchip = GameObject.Find(betChips[lastBetChip - 1].name);
            betchip.transform.localScale = new Vector3(1, 1, 1);
            lastBetChip = 6;
            betchip = GameObject.Find(betChips[lastBetChip - 1].name);
            betchip.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
            betChips[lastBetChip - 1].interactable = false;
        }
        else
        {
            lastBetChip = 6;
            GameObject betchip = GameObject.Find(betChips[lastBetChip - 1].name);
            betchip.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
            betChips[lastBetChip - 1].interactable = false;
        }
    }
    /// <summary>
    /// Same selection flow, for a value of 1000 in slot 7.
    /// </summary>
    public void AddChip1k()
    {
        betAmt = 1000;
        if (lastBetChip != 0)
        {
            betChips[lastBetChip - 1].interactable = true;
            GameObject betchip = GameObject.Find(betChips[lastBetChip - 1].name);
            betchip.transform.localScale = new Vector3(1, 1, 1);
            lastBetChip = 7;
            betchip = GameObject.Find(betChips[lastBetChip - 1].name);
            betchip.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
            betChips[lastBetChip - 1].interactable = false;
        }
        else
        {
            lastBetChip = 7;
            GameObject betchip = GameObject.Find(betChips[lastBetChip - 1].name);
            betchip.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
            betChips[lastBetChip - 1].interactable = false;
        }
    }
    /// <summary>
    /// Same selection flow, for a value of 3000 in slot 8.
    /// </summary>
    public void AddChip3k()
    {
        betAmt = 3000;
        if (lastBetChip != 0)
        {
            betChips[lastBetChip - 1].interactable = true;
            GameObject betchip = GameObject.Find(betChips[lastBetChip - 1].name);
            betchip.transform.localScale = new Vector3(1, 1, 1);
            lastBetChip = 8;
            betchip = GameObject.Find(betChips[lastBetChip - 1].name);
            betchip.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
            betChips[lastBetChip - 1].interactable = false;
        }
        else
        {
            lastBetChip = 8;
            GameObject betchip = GameObject.Find(betChips[lastBetChip - 1].name);
            betchip.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
            betChips[lastBetChip - 1].interactable = false;
        }
    }
    //clear all chips and bets on table
    protected override void ClearAllBetOnTable()
    {
        // Entries are removed from the end until allBets is empty.
        int j = allBets.Size() - 1;
        while (allBets.Size() != 0)
        {
            allBets.RemoveElementAt(j);
            j = allBets.Size() - 1;
        }

        // Each chip object is destroyed and its spot's collider is enabled again.
        foreach (betInfo betinfo in allBetsInfo)
        {
            Destroy(betinfo.chipsPlaced.gameObject);
            betinfo.betCollider.enabled = true;
        }
        allBetsInfo.Clear();
        // The stake is refunded only if it was debited for the current round; after a spin the
        // server's balance already reflects it.
        if (bIsnewBet)
        {
            dBalance += totalBet;
            balanceLabel.text = "" + string.Format("{0:00.00}", dBalance + fractdBalance); //update balance
        }
        // The cleared stake is remembered before totalBet is zeroed.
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
        bIsInitbet = true;
        bIsRebet = false;
        rebetButton.SetActive(false);
        isdisable = false;
        initmaxbets();
    }
    //check wheel has stopped it's movement and do all result related stuff
    public override void CheckIfWheelHasStop()
    {
        // Handles a wheel stop. num is 0 and the counter is reset below, so the body runs on every
        // call. It shows the win and hand id, writes history, applies the server or refreshed
        // balance, and hides the chips while keeping them for Rebet.
        numWheelStopMoving++;
        int num = 0;
        if (numWheelStopMoving >= num)
        {

            if (bIsSpAmRoulette)
            {
                GetComponent<ERCloseCamMiniTimer>().SetCamPosition();
            }

            numWheelStopMoving = 0;
            // The win is rounded to two places: "12.3456" becomes "12.35".
            double result = System.Double.Parse(winAmt);
            winAmt = "" + System.Math.Round(result, 2);

            m_sWon = winAmt;
            // A hand id of "0" shows no win and "-----" and writes no history row.
            if (m_sHandID.Equals("0"))
            {
                winLabel.text = "";
                hid.text = "-----";
            }
            else
            {
                winLabel.text = "" + winAmt;
                hid.text = "" + m_sHandID;
                HistoryContent();
            }

            // The MR balance is used unless a refresh arrived after the result, in which case the
            // refreshed balance wins and the refresh flag is cleared.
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
                tempDBalance = 0.0;
                isRefreshChips = false;
            }

            balanceLabel.text = "" + string.Format("{0:00.00}", dBalance + fractdBalance); //update balance

            // Chips are only deactivated, not destroyed, so Rebet can show them again with their
            // amounts.
            if (allBetsInfo != null)
            {
                foreach (betInfo x in allBetsInfo)
                {
                    x.chipsPlaced.gameObject.SetActive(false);
                }
                totalBetLabel.text = "";
            }
            isdisable = true;
            bIsWheelRotating = false;
            isWheelRotating = false;
            mrflag = false;
            // From now on a refreshChips message is offered through the blinking button instead of
            // waiting for the wheel.
            refreshatend = true;
            winAmt=string.Empty;
        }

    }

    //displays tween label on screen center- just shows a message
    public void ShowTweenLabel(string label)
    {

        // Shows the message in the alert box, which hides itself after two seconds.
        showAlertBox(label, 1);
    }
    /// <summary>
    /// Same behaviour as ShowTweenLabel, written out directly.
    /// </summary>
    public void ShowTweenLabel1(string label)
    {

        alert.text = "Alert !";
        AlertBox.SetActive(true);
        AlertLabel.GetComponent<Text>().text = label;
        StartCoroutine(HideAlert());
    }


    #region when click on BetTable

    // remove individual bet
    public void RemoveBet(int _betType, string _betPos)
    {
        // Removes the first bet matching the type and position from both lists, gives back its
        // per-number shares and updates the totals and balance.
        SFSObject betObj = new SFSObject();
        int _holdIndex = 0;
        bool _holdFlag = false;
        for (int i = 0; i < allBets.Size(); i++)
        {
            betObj = (SFSObject)allBets.GetSFSObject(i);
            if (betObj.GetInt(betType) == _betType && betObj.GetUtfString(betPosition) == _betPos)
            {
                // In normal play the removed amount goes back to the balance.
                if (!bIsRebetNSpinOn)
                {
                    double value = betObj.GetDouble(betAmount);
                    clearBetamountsArray(getnos(_betType, int.Parse(_betPos)), value);
                    totalBet -= value;
                    totalBetLabel.text = "" + totalBet;
                    dBalance += value;
                    balanceLabel.text = "" + string.Format("{0:00.00}", dBalance + fractdBalance); //update balance
                }
                else
                {
                    double value = betObj.GetDouble(betAmount);
                    clearBetamountsArray(getnos(_betType, int.Parse(_betPos)), value);
                    totalBet -= value;
                    // During a rebet prompt, removing one bet accepts the rest as this round's
                    // stake. The remaining totalBet is debited and marked for sending, and the
                    // rebet button goes away.
                    if (!bIsnewBet)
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
                balanceLabel.text = "" + string.Format("{0:00.00}", dBalance + fractdBalance); //update balance
                Destroy(allBetsInfo[i].chipsPlaced.gameObject);

                _holdIndex = i;
                _holdFlag = true;
                break;
            }
        }
        // The same index is removed from allBets and allBetsInfo to keep them aligned, and the
        // table limit flag is lifted.
        if (_holdFlag)
        {
            allBets.RemoveElementAt(_holdIndex);
            allBetsInfo.RemoveAt(_holdIndex);
            if (bIsTableMaxBetLimit)
            {
                bIsTableMaxBetLimit = false;
            }
        }
        // Clear and double are hidden once the table is empty.
        try
        {
            if ((allBets.Size() <= 0 || allBets == null))
            {
                clearButton.SetActive(false);
                doubleButton.SetActive(false);
            }
        }
        catch (Exception)
        {
        }
    }


    //when clear button clicked ,clear all bet
    public void ClearAllBet()
    {
        // Clears the table only while the wheel is idle, no refresh is pending and bets are open.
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
        // The per-number totals are zeroed and the last result moved to history before the table
        // is cleared.
        if (!bIsWheelRotating && BetAcceptFlag)
        {
            initmaxbets();
            AppendPrevResult();
            ClearAllBetOnTable();

        }
        else if(!BetAcceptFlag){
            ShowTweenLabel("No More Play Please");
        }

    }

    /// <summary>
    /// Starts WaitAndClear by name.
    /// </summary>
    void AnimateChipClear()
    {
        StartCoroutine("WaitAndClear");
    }

    //if we click on clear button again-restore results in pervious result label
    void RestorePreviousResults()
    {
        // Only empties the previous results label.
        previousResultsLabel.text = "";
    }

    /// <summary>
    /// WaitForSeconds(0) yields before ClearAllBetOnTable runs.
    /// </summary>
    IEnumerator WaitAndClear()
    {
        yield return new WaitForSeconds(0);
        ClearAllBetOnTable();
    }
    #endregion
    //rebet button click to bet the previous best
    public void Rebet()
    {
        // Restores last round's chips as this round's stake, only while bets are open and no
        // refresh is pending.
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
            // totalBet still holds last round's stake, since CheckIfWheelHasStop does not clear
            // it. For example, a balance of 80 against a stake of 100 is refused and the table is
            // cleared.
            if (dBalance - totalBet >= 0)
            {
                dBalance -= totalBet;
                balanceLabel.text = "" + string.Format("{0:00.00}", dBalance + fractdBalance);
                bIsnewBet = true;
                bIsInitbet = false;
                AppendPrevResult();
                results.ClearBet();
                bIsRebetNSpinOn = false;
                rebetButton.SetActive(false);
                clearButton.SetActive(true);
                doubleButton.SetActive(true);
                // The chips hidden at wheel stop are shown again and bIsRebet makes them go out at
                // second 37.
                foreach (betInfo x in allBetsInfo)
                {
                    x.chipsPlaced.gameObject.SetActive(true);
                }
                totalBetLabel.text = "" + prevBetTotal;
                bIsRebet = true;
                winLabel.text = "";
            }
            else
            {
                //rebet Balance=totalbet in this round
                ShowTweenLabel("Insufficient Balance");
                // If the stake cannot be covered, the rebet prompt is dropped and ClearAllBet
                // removes the chips.
                rebetButton.SetActive(false);
                ClearAllBet();

                return;
            }
        }
    }
    /// <summary>
    /// True when doubling any single bet would pass its own maximum. For example, 30 on a spot with
    /// a maximum of 50 becomes 60, which blocks doubling.
    /// </summary>
    public bool isAnyBetReachedMaxBet()
    {
        bool result = false;
        SFSObject b = new SFSObject();
        for (int i = 0; i < allBets.Size() && !result; i++)
        {
            b = (SFSObject)allBets.GetSFSObject(i);
            double  _betamt = b.GetDouble(betAmount);
            double maxbet = b.GetInt(maxbetlimit);
            if ((_betamt + _betamt) > maxbet)
            {
                result = true;
            }
        }
        return result;
    }

    /// <summary>
    /// False when doubling any number's share would pass STRAIGHTMAX: a number at 6000 would reach
    /// 12000 against 10000.
    /// </summary>
    private bool canDoubleStraightBets()
    {
        bool result = true;
        for (int i = 0; i < doublearrbets.Length && result; i++)
        {
            if (doublearrbets[i] + doublearrbets[i] > STRAIGHTMAX)
            {
                result = false;
            }
        }
        return result;
    }
    //Double The Bet
    public void DoubleBet()
    {
        // Doubles every bet on the table after checking the window, the refresh, the per-number
        // cap, each bet's maximum and the balance.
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
        if (!canDoubleStraightBets())
        {
            ShowTweenLabel("Max Straight Bet Reached ");
            return;
        }
        if (isAnyBetReachedMaxBet())
        {
            ShowTweenLabel("Some Bets Will Reach MaxBet Limit, While Doing Double");
            return;
        }
        // If the stake is already debited (bIsnewBet true), doubling needs one more totalBet.
        // After a spin the old stake is not yet debited, so twice totalBet is needed. For example,
        // with a stake of 100 the check is 100 or 200 against the balance.
        if ((bIsnewBet ? totalBet : totalBet + totalBet) > dBalance)
        {
            ShowTweenLabel("Insufficient Balance!");
            return;
        }

        if ((!bIsWheelRotating) && (dBalance - totalBet) >= 0 && BetAcceptFlag)
        {

            // After a spin, the old stake is first debited as a re-bet before the doubling amounts
            // are charged.
            if (dBalance - totalBet >= 0 && !bIsnewBet)
            {
                dBalance = dBalance - totalBet;
                bIsRebet = true;
            }
            bIsnewBet = true;
            results.ClearBet();
            AppendPrevResult();
            bIsRebetNSpinOn = false;
            SFSObject betObj = new SFSObject();
            // Each entry's doubling amount is charged to totalBet and the balance, and the chip
            // label and allBets amount are set to the new value.
            for (int i = 0; i < allBets.Size(); i++)
            {
                betObj = (SFSObject)allBets.GetSFSObject(i);
                double _betamt = betObj.GetDouble(betAmount);
                if (totalBet >= maxTotalBetLimit)
                {
                    return;
                }
                // A bet already at its maximum is left as it is and only the message is shown.
                if (_betamt == allBetsInfo[i].maxBet)
                {
                    ShowTweenLabel("Max Bet Limit Reached!");
                }
                else
                {
                    double normalAmt = _betamt;
                    if ((_betamt + _betamt) >= allBetsInfo[i].maxBet)
                    {
                        normalAmt = allBetsInfo[i].maxBet - _betamt;
                        totalBet += normalAmt;
                        _betamt = allBetsInfo[i].maxBet;
                        dBalance -= normalAmt;
                        if (dBalance < 0)
                        {
                            return;
                        }
                        balanceLabel.text = "" + string.Format("{0:00.00}", dBalance + fractdBalance); //update balance
                    }
                    else
                    {
                        totalBet += _betamt;
                        dBalance -= _betamt;
                        if (dBalance < 0)
                        {
                            return;
                        }
                        balanceLabel.text = "" + string.Format("{0:00.00}", dBalance + fractdBalance); //update balance
                        _betamt = _betamt + _betamt;
                    }
                    if (totalBet > maxTotalBetLimit)
                    {
                        _betamt = maxTotalBetLimit - (totalBet - _betamt);
                        totalBet = maxTotalBetLimit;
                        bIsTableMaxBetLimit = true;
                    }
                    totalBetLabel.text = "" + totalBet.ToString();
                    allBetsInfo[i].chipsPlaced.GetComponentInChildren<Text>().text = _betamt.ToString();
                    allBets.GetSFSObject(i).PutDouble(betAmount, _betamt);
                }
            }
            // The per-number totals are doubled to match the doubled bets.
            doubleStriaghtBets();
        }
        else if (!BetAcceptFlag)
        {
            ShowTweenLabel("No More Play Please");
        }
    }
    /// <summary>
    /// Multiplies all 38 per-number totals by two.
    /// </summary>
    private void doubleStriaghtBets()
    {
        for (int j = 0; j < doublearrbets.Length; j++)
        {
            doublearrbets[j] = doublearrbets[j] * 2;
        }
    }

    /// <summary>
    /// Accept handler for the refresh button; adds refreshAmt to the balance.
    /// </summary>
    public void RefreshChips()
    {
        stopBlinkRefresh();
    }
    /// <summary>
    /// Shows the refresh button and starts its blink by name, so stopBlinkRefresh can stop it by
    /// name.
    /// </summary>
    private void strtBlinkRefresh()
    {
        RefreshButton.SetActive(true);
        StartCoroutine("blinkButton");
    }

    /// <summary>
    /// Applies the pending refresh, hides the button and resets the refresh state.
    /// </summary>
    private void stopBlinkRefresh()
    {
        StopCoroutine("blinkButton");
        isRefreshChips = false;
        RefreshButton.SetActive(false);
        // The refresh goes onto the integer part, and then the balance is split again. For
        // example, 100 with 0.5 left over plus 20.25 gives 120.75, split into 120 and 0.75.
        dBalance = dBalance + refreshAmt;
        refreshAmt = 0;
        double_dBalance = dBalance + fractdBalance;
        dBalance = (int)double_dBalance;
        fractdBalance = double_dBalance - dBalance;
        balanceLabel.text = "" + string.Format("{0:00.00}", dBalance + fractdBalance); //update balance
        isRefreshTaken = false;
    }

    /// <summary>
    /// Swaps the button sprite between "refresh" and "refresh2" every 0.4 seconds. The loop runs
    /// until the coroutine is stopped.
    /// </summary>
    IEnumerator blinkButton()
    {
        float timer = 0;
        timer += Time.deltaTime;

        while (timer > 0)
        {
            RefreshButton.GetComponent<Image>().sprite=bingoAtlas.GetSpriteOfName("refresh");
            yield return new WaitForSeconds(0.4f);
            RefreshButton.GetComponent<Image>().sprite = bingoAtlas.GetSpriteOfName("refresh2");
            yield return new WaitForSeconds(0.4f);
            // If the player has not accepted by seconds 35 to 39, the refresh is applied
            // automatically before bets lock.
            if (tot>=35 && tot < 40)
            {
                stopBlinkRefresh();
            }
        }
    }

    #region Level Select Screen
    /// <summary>
    /// Leaves the room, asks the server for the chip balance with "getchips", and stops listening
    /// for replies.
    /// </summary>
    public void LevelSelect()
    {
        sfxServer.Send(new LeaveRoomRequest());
        sfxServer.Send(new ExtensionRequest("getchips", new SFSObject()));
        reset();
    }

    /// <summary>
    /// Unregisters the reply listener so that a destroyed instance gets no further events.
    /// </summary>
    void OnDestroy()
    {
        reset();
    }

    /// <summary>
    /// Removes the EXTENSION_RESPONSE listener added in Start.
    /// </summary>
    private void reset()
    {

        sfxServer.RemoveEventListener(SFSEvent.EXTENSION_RESPONSE, OnGameMoveResponse);
    }
    #endregion

    #region clearall bet
    /// <summary>
    /// Takes a removed bet's share back off each covered number. The share is subtracted only when
    /// the current total, rounded to a whole number, is at least the rounded share.
    /// </summary>
    void clearBetamountsArray(int[] clearson, double betamt)
    {
        double card = clearson.Length;
        double cardamt = betamt / card;
        for (int i = 0; i < clearson.Length; i++)
        {
            // Both sides are rounded to whole numbers: 33.33 against 33.33 subtracts, while 0.4
            // against 0.3 also subtracts because both round to 0.
            if (System.Math.Round(doublearrbets[clearson[i]]) >= System.Math.Round(cardamt))
            {
                doublearrbets[clearson[i]] = doublearrbets[clearson[i]] - cardamt;
            }
            else
            {
            }
        }
    }
    #endregion

    #region RULES_PAYOUTS

    /// <summary>
    /// Fills the rules window with each payout from WheelGamesPayoutDetails multiplied by
    /// payoutmultiplier.
    /// </summary>
    void updatePayoutsDetails()
    {
        int payoutmultiplier = 10;
        payoutforstraight.text = "" + WheelGamesPayoutDetails.getStraightBet() * payoutmultiplier;
        payoutforsplit.text = "" + WheelGamesPayoutDetails.getSplitBet() * payoutmultiplier;
        payoutforstreet.text = "" + WheelGamesPayoutDetails.getStreetBet() * payoutmultiplier;
        payoutforcorner.text = "" + WheelGamesPayoutDetails.getCarnorBet() * payoutmultiplier;
        payoutfordozen.text = "" + WheelGamesPayoutDetails.getDozenBet() * payoutmultiplier;
        payoutforevenodd.text = "" + WheelGamesPayoutDetails.getEvenoddBet() * payoutmultiplier;
        payoutforsix.text = "" + WheelGamesPayoutDetails.getSixBet() * payoutmultiplier;

    }

    #endregion

    #region NexGenChips

    /// <summary>
    /// Maps a bet type and position to the wheel numbers it covers. Returns null for any
    /// combination not handled below.
    /// </summary>
    public int[] getnos(int bettype, int betpos)
    {
        switch (bettype)
        {
            case OTHERBETS:
                #region Other Bets
                switch (betpos)
                {
                    // Indices 0 to 4 and 9 to 13 take the odd number 2i+1 and the rest take the
                    // even 2(i+1). This gives 1, 3, 5, 7, 9, 12, 14, 16, 18, 19, 21, 23, 25, 27,
                    // 30, 32, 34 and 36.
                    case 1:                          //red numbers
                        int[] allbets_18 = new int[18];
                        for (int i = 0; i < 18; i++)
                        {                  
                            if (i < 5 || (i > 8 && i < 14))
                                allbets_18[i] = (2 * i) + 1;
                            else
                            allbets_18[i] = (2 * (i + 1));

                        }
                        return allbets_18;
                    // The same index pattern with odd and even swapped, giving the other 18
                    // numbers from 1 to 36: 2, 4, 6, 8, 10, 11, 13 and so on.
                    case 2:                          //black numbers
                        int[] allbets_19 = new int[18];
                        for (int i = 0; i < 18; i++)
                        {                  
                            if (i < 5 ||(i > 8 && i <14))
                           
                            allbets_19[i] = (2 * (i + 1));
                            else
                            allbets_19[i] = (2 * i) + 1;
                        }
                        return allbets_19;
                    case 3:                          //even numbers
                        int[] allbets_20 = new int[18];
                        for (int i = 0; i < 18; i++)
                        {
                            allbets_20[i] = (2 * (i + 1)); 

                        }
                        return allbets_20;
                    case 4:                          //odd numbers
                        int[] allbets_21 = new int[18];
                        for (int i = 0; i < 18; i++)
                        {
                            allbets_21[i] = (2 * i) + 1;

                        }
                        return allbets_21;
                    case 5:                          //1-18 numbers
                        int[] allbets_22 = new int[18];
                        for (int i = 0; i < 18; i++)
                        {

                            allbets_22[i] = i + 1;

                        }
                        return allbets_22;
                    case 6:                          //19-36 numbers
                        int[] allbets_23 = new int[18];
                        for (int i = 0; i < 18; i++)
                        {

                            allbets_23[i] = i + 19; //return 19 -36 numbers An-Bn-Cn 

                        }
                        return allbets_23;
                    default:
                        break;

                }
                #endregion
                break;
            case STRAIGHT:
                #region Straight
                int[] allbets_14 = new int[1];
                allbets_14[0] = betpos;
                return allbets_14;   //return Straight numbers
            #endregion          
            // Positions 1 to 33 are two-number vertical splits in three groups of eleven, and
            // positions 34 to 66 are horizontal splits. Any other position leaves both slots at 0.
            case SPLIT:
                #region Spilt
                int[] allbets_15 = new int[2];
                // Group 0 pairs 3p-2 with 3p+1 (p 1 gives 1 and 4). Group 1 uses q = p-11 to give
                // 3q-1 and 3q+2 (p 12 gives 2 and 5). Group 2 uses q = p-22 to give 3q and 3q+3 (p
                // 23 gives 3 and 6).
                if ((((betpos - 1) / 11) == 0))
                {
                    allbets_15[0] = (3 * betpos) - 2;
                    allbets_15[1] = (3 * betpos) + 1;
                    return allbets_15;
                }
                else if ((((betpos - 1) / 11) == 1))
                {
                    allbets_15[0] = (3 * (betpos - 11)) - 1;
                    allbets_15[1] = (3 * (betpos - 11)) + 2;
                    return allbets_15;
                }
                else if ((((betpos - 1) / 11) == 2))
                {
                    allbets_15[0] = (3 * (betpos - 22)) + 0;
                    allbets_15[1] = (3 * (betpos - 22)) + 3;
                    return allbets_15;
                }
                else if ((((betpos - 1) / 11) >= 3) && (((betpos - 1) / 11) <= 5))
                {
                    // With k = p-34, the pair is 3(k mod 12)+1 and +2, shifted by k/12. For
                    // example, p 34 gives 1 and 2, and p 46 gives 2 and 3.
                    allbets_15[0] = 3 * ((betpos - 34) % (12)) + 1 + (betpos - 34) / 12;
                    allbets_15[1] = 3 * ((betpos - 34) % (12)) + 2 + (betpos - 34) / 12;
                    return allbets_15;
                }
                return allbets_15;
            #endregion
            // Street p covers 3p-2 to 3p: p 2 gives 4, 5 and 6.
            case STREET:
                #region Street
                int[] allbets_16 = new int[3];
                allbets_16[0] = (3 * betpos) - 2;
                allbets_16[1] = (3 * betpos) - 1;
                allbets_16[2] = 3 * betpos;
                return allbets_16;   //return Street numbers An-Bn-Cn
            #endregion
            // Positions below 12 give 3p-2, 3p-1, 3p+1 and 3p+2 (p 1 gives 1, 2, 4 and 5).
            case CORNER:
                #region Corner
                int[] allbets_17 = new int[4];
                if (betpos < 12)
                {
                    allbets_17[0] = (3 * betpos) - 2;
                    allbets_17[1] = (3 * betpos) - 1;
                    allbets_17[2] = (3 * betpos) 
                    + 1;
                    allbets_17[3] = (3 * betpos) 
                    + 2;
                }
                else
                {
                    // With m = (p+1) mod 12 the numbers are 3m-1, 3m, 3m+2 and 3m+3. For example,
                    // p 12 gives 2, 3, 5 and 6, and p 22 gives 32, 33, 35 and 36.
                    allbets_17[0] = (3 * ((betpos+1) % 12)) - 1;
                    allbets_17[1] = (3 * ((betpos + 1) % 12));
                    allbets_17[2] = (3 * ((betpos + 1) % 12)) + 2;
                    allbets_17[3] = (3 * ((betpos + 1) % 12)) + 3;
                }
                 return allbets_17;   //return Corner numbers - A(n,n+1)-B(n,n+1) for etlse

            #endregion
            // Fixed covers around zero. Position 1 covers slots 0 and 37.
            case FIVE:
                #region Five
                switch (betpos)
                {
                    case 1:                          //Single 0 Bet 1-3
                        int[] allbets_2 = new int[2];
                        allbets_2[0] = 0;
                        allbets_2[1] = 37;
                        return allbets_2;
                    case 2:                          //Single 0 split Bet 0-3
                        int[] allbets_3 = new int[2];
                        allbets_3[0] = 0;
                        allbets_3[1] = 1;
                        return allbets_3;
                    case 3:                          //Single 0 split Bet 0-2
                        int[] allbets_4 = new int[2];
                        allbets_4[0] = 0;
                        allbets_4[1] = 2;
                        return allbets_4;
                    case 4:                          //Single 0 split Bet 000-2

                        // Positions 4 and 7 cover no numbers, so the per-number cap and totals do
                        // not change for them.
                        return new int[0];
                    case 5:                          //Single 0 split Bet 3-0
                        int[] allbets_5 = new int[2];
                        allbets_5[0] = 3;
                        allbets_5[1] = 0;
                        return allbets_5;
                    case 6:                          //Single 0 split Bet 0-1-2
                        int[] allbets_6 = new int[3];
                        allbets_6[0] = 0;
                        allbets_6[1] = 1;
                        allbets_6[2] = 2;
                        return allbets_6;
                    case 7:                          //Single 0 split Bet 00-0-2

                        return new int[0];
                    case 8:                          //Single 0 split Bet 2-0-3
                        int[] allbets_8 = new int[3];
                        allbets_8[0] = 2;
                        allbets_8[1] = 0;
                        allbets_8[2] = 3;
                        return allbets_8;
                    case 9:                          //Single 0 split Bet 0-1-2-3
                        int[] allbets_9 = new int[4];
                        allbets_9[0] = 0;
                        allbets_9[1] = 1;
                        allbets_9[2] = 2;
                        allbets_9[3] = 3;
                        return allbets_9;
                    default:
                        break;
                }
            #endregion
                break;
            // Line p covers six numbers from 3p-2 to 3p+3: p 1 gives 1 to 6.
            case LINE:
                #region Line
                int[] allbets_24 = new int[6];
                allbets_24[0] = (3 * betpos) - 2; 
                allbets_24[1] = (3 * betpos) - 1; 
                allbets_24[2] = 3* betpos;
                allbets_24[3] = (3 * betpos) + 1; 
                allbets_24[4] = (3 * betpos) + 2; 
                allbets_24[5] = (3 * betpos) + 3;
                return allbets_24;
                #endregion
            // Dozens 1, 2 and 3 cover 1 to 12, 13 to 24 and 25 to 36.
            case DOZEN:
                #region Dozen
                switch (betpos)
                {
                    case 1:                          //first Dozen Bet
                        int[] allbets_25 = new int[12];
                        for (int i = 0; i < 12; i++)
                        {

                            allbets_25[i] = i+1; //return 1-12 numbers An-Bn-Cn 

                        }
                        return allbets_25;
                    case 2:                          //second Dozen Bet
                        int[] allbets_26 = new int[12];
                        for (int i = 0; i < 12; i++)
                        {

                            allbets_26[i] = 12 + (i + 1); //return 13-24 numbers An-Bn-Cn 

                        }
                        return allbets_26;
                    case 3:                          //third Dozen Bet
                        int[] allbets_27 = new int[12];
                        for (int i = 0; i < 12; i++)
                        {

                            allbets_27[i] = 24 + (i + 1); //return 25-36 numbers An-Bn-Cn 

                        }

                        return allbets_27;
                    default:
                        break;
                }
            #endregion
                break;
            // Column c covers 3i+c for i from 0 to 11: column 1 gives 1, 4, ..., 34.
            case COLUMN:
                #region Column
                switch (betpos)
                {
                    case 1:                          //first Column Bet
                        int[] allbets_28 = new int[12];
                        for (int i = 0; i < 12; i++)
                        {

                            allbets_28[i] = (3 * i) + 1; //First number of each card vertical column 

                        }
                        return allbets_28;
                    case 2:                          //secid Column Bet
                        int[] allbets_29 = new int[12];
                        for (int i = 0; i < 12; i++)
                        {

                            allbets_29[i] = (3 * i) + 2; //return second number of each card vertical column 

                        }
                        return allbets_29;
                    case 3:                          //third Column Bet
                        int[] allbets_30 = new int[12];
                        for (int i = 0; i < 12; i++)
                        {

                            allbets_30[i] = (3 *i) + 3; //return third number of each card vertical column 

                        }
                        return allbets_30;
                    default:
                        break;
                }
                break;
            #endregion
            default:
                break;
        }
        // Reached for unknown bet types or positions.
        return null;
    }

    #endregion

    /// <summary>
    /// Puts the UI and wheel cameras back at fixed position, orthographic size and field of view
    /// values.
    /// </summary>
    void OriginalCamerPositions()
    {

        m_gUICam.GetComponent<Camera>().orthographicSize = 1.0f;
        m_gUICam.transform.localPosition = new Vector3(0, 0, 0);

        m_gWheelCam.transform.localPosition = new Vector3(-570.92f, -1063.789f, 1318.423f);
        m_gWheelCam.GetComponent<Camera>().fieldOfView = 51.1665f;
    }
    //getters and setters
    public override double BetAmt()
    {
        // The chip value currently selected by the AddChip methods.
        return betAmt;
    }

    public override bool BIsTableMaxBetLimit()
    {
        // True once a bet has pushed the table to maxTotalBetLimit; cleared when a bet is removed
        // or the table is cleared.
        return bIsTableMaxBetLimit;
    }

    public override bool BIsWheelRotating()
    {
        // Exposes the inherited spinning flag, which is also cleared at second 37.
        return bIsWheelRotating;
    }
    #endregion
    /// <summary>
    /// Label that shows the last hand id, or "-----" when none was recorded.
    /// </summary>
    public Text hid;
    public Transform ChipObj;

    /// <summary>
    /// Set true when the wheel stops and false when the table is cleared.
    /// </summary>
    bool isdisable=false;

    /// <summary>
    /// Object whose BingoAtlas supplies the refresh button sprites.
    /// </summary>
    public GameObject otherScript;

    BingoAtlas bingoAtlas;

    #region PayoutDetails
    public Text payoutforstraight,
            payoutforsplit,
            payoutforstreet,
            payoutforcorner,
            payoutfordozen,
            payoutforevenodd,
            payoutforsix;
    #endregion

    public GameObject m_gWheelCam, m_gUICam;
    /// <summary>
    /// False from an MR reply until the wheel stops; in the closed phase it decides whether a
    /// refresh is offered at once or held for the wheel stop.
    /// </summary>
    bool refreshatend = true;

    /// <summary>
    /// Zoom controller on the main camera, found in Start and reset at each spin.
    /// </summary>
    ZoomLatest m_oZoom;
}
