/*
 * Runs the client side of a timed roulette round whose wheel has 38 pockets, with pocket 37 shown
 * as "00". Players pick a chip, place, merge, remove, double or repeat bets, and the balance and a
 * per-number exposure table change as they do. FixedUpdate drives a 40-second betting clock from
 * the network manager's stopwatch: it colours and fills a ring, closes betting near the end and
 * sends the bets to the server once. The server's "MR" reply starts the spin with the result.
 * CheckIfWheelHasStop then shows the win, records history and loads the new balance.
 * "refreshChips" replies add credit, which is applied through a blinking refresh button or at the
 * end of the spin.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System;
using UnityEngine.EventSystems;
using System.Collections;
using System.Collections.Generic;
using Sfs2X.Entities.Data;
using Sfs2X.Core;
using Sfs2X.Requests;
/// <summary>
/// Bet lists, totals, table limits and the network handles come from SpAmGameManagerMiniTimer. This
/// subclass adds the timer, the balance handling and the layout rules for bet positions.
/// </summary>
public class SpAmGameLogicMiniTimer : SpAmGameManagerMiniTimer
{
    /// <summary>
    /// The balance is kept in two parts. dBalance holds the whole-number part, and all bet
    /// arithmetic works on it. fractdBalance holds the fraction, and double_dBalance holds the full
    /// value read from the server. For 123.45, dBalance is 123 and fractdBalance is 0.45. Labels
    /// always show the sum of the two.
    /// </summary>
    private double double_dBalance = 0;
    private double dBalance = 0;
    private double fractdBalance = 0;
    public SpAmBaseRotationMiniTimer innerWheel;
    public SpAmBaseRotationMiniTimer baseWheel;
    private SpAmShowResultsMiniTimer results;
    public GameObject clearButton, rebetButton, doubleButton;
    public Text paidAmt, winLabel, previousResultsLabel, balanceLabel, playerIDLabel;
    public Text ReloginLabel;
    private double arrivedBalance;
    public Transform ballPosition;
    /// <summary>
    /// Static, so it outlives any one instance. Start stores this instance's hash code here, and
    /// the "MR" handler only acts when the two match. Only the most recently started instance
    /// answers spin results.
    /// </summary>
    static int HashId = -1;
    private bool individualMaxFlag = false, totalMaxFlag = false;

    public AudioClip clipSound, SpinSounds;
    protected Vector3 baseBallPosition;
    SpAmBallSpeedManagerMiniTimer ballManager;
    protected int numWheelStopMoving;
    int nInnerWheel;
    bool bIsRebet = false;
    /// <summary>
    /// Bet-type codes that callers pass in _betType. getnos switches on these same values to find
    /// which numbers a bet covers.
    /// </summary>
    const int OTHERBETS = 0, STRAIGHT = 1, SPLIT = 2, STREET = 3, CORNER = 4, FIVE = 5, LINE = 6, DOZEN = 7, COLUMN = 8;
    public bool bIsSpAmRoulette = false;
    public string num = "0";
    string winAmt = "0";
    /// <summary>
    /// The clock second at which FixedUpdate raises sendFlag so the bets go to the server.
    /// </summary>
    int sendBetsSecond = 37;
    bool bIsInitbet = true, bIsnewBet = true;
    GameObject pinkCircle;
    System.Threading.Timer t;
    /// <summary>
    /// The current clock second in the round. It is rebuilt every FixedUpdate from correction, the
    /// elapsed stopwatch seconds and the network manager's time value. Betting runs from 0 to 40,
    /// and the spin runs past 40.
    /// </summary>
    float tot = 0;
    /// <summary>
    /// sendFlag asks the next FixedUpdate to send the bets. sentStatusFlag makes sure that happens
    /// once per round. sendSpin is set by the "MR" handler and cleared in FixedUpdate and
    /// StartWheelRotation.
    /// </summary>
    bool sendSpin = false, sendFlag = false, sentStatusFlag = false;
    public Text TimerLabel;
    bool finalRotationFlag = false;
    bool totInitFlag = false;
    bool betAcceptFlag = false;
    bool emptyflag = true;
    bool bIsRebetNSpinOn = false;
    bool isWindowopend = false;
    double tempDBalance = 0;
    public bool isRefreshChips = false;
    public GameObject RefreshButton;
    double refreshAmt = 0;
    bool isRefreshTaken = false;
    public GameObject m_gRulesWindow;
    GameObject AlertBox, AlertLabel;
    public Text alert;
    GameObject[] m_gDisableClick, m_gBetRegion;
    GameObject m_gHistory;
    public Text m_lBallPosLabel, m_lPlayLabel, m_lWonLabel, m_lNoLabel, m_lHandIDLabel;
    public string m_sBallPos, m_sWon, m_sHandID;
    /// <summary>
    /// flag tells HistoryContent whether a row has been written yet, and count numbers the rows.
    /// </summary>
    int flag = 0;
    int count = 0;
    bool clr = false;
    public GameObject m_gBalanceBet;
    public Transform ChipbetPos;

    bool isclearenable = false;

    double minBetAmount = 2;
	
	string loadLevelLabel = "SpecialAmRouletteMiniTimer";

    /// <summary>
    /// Total staked on each pocket, indexed 0 to 37. A bet's amount is spread evenly over the
    /// numbers getnos returns for it, so 10 on a split adds 5 to each of its two numbers.
    /// </summary>
    private double[] doublearrbets = new double[38];

    /// <summary>
    /// Cap on the total that any single number may carry across all bets.
    /// checkMaxBetForStraightBets and canDoubleStraightBets check doublearrbets against it.
    /// </summary>
    private double STRAIGHTMAX = 5000;
    private double OUTSTRAIGHTMAX = 50000;

    static Dictionary<string, int> ln;

    /// <summary>
    /// Adds one row to each of the five history columns, using the ball position, total bet, win
    /// and hand id of the round that just ended. From the second row on, an extra newline goes in
    /// first, so rows after the first are separated by a blank line. The pending strings are then
    /// emptied so the same round is not added twice.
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
        // m_sBallPos must parse as a number, or double.Parse throws. Pocket 37 is written as "00".
        if (double.Parse(m_sBallPos) == 37)
        {
            m_lBallPosLabel.text += "\n00";
        }
        else
        {
            m_lBallPosLabel.text += "\n" + m_sBallPos;
        }
        m_lPlayLabel.text += "\n" + totalBet;
        m_lWonLabel.text += "\n" + m_sWon;
        m_lNoLabel.text += "\n" + count;
        m_lHandIDLabel.text += "\n" + m_sHandID;
        m_sBallPos = string.Empty;
        m_sWon = string.Empty;
        m_sHandID = string.Empty;
        flag = 1;
    }

    /// <summary>
    /// Opens the history window, unless a chip refresh is waiting to be accepted. If the rules
    /// window is open it is closed first, so only one window shows at a time. The UI camera depth
    /// is raised to 2 while the window is open.
    /// </summary>
    public void ShowHistory()
    {
        if (isRefreshChips)
        {
            ShowTweenLabel("Accept Refresh Amount");
        }
        else
        {
            if (isWindowopend)
            {
                HideRules();
            }
            isWindowopend = true;
            m_gHistory.SetActive(true);
            m_CUICamera.GetComponent<Camera>().depth = 2;
            // In rebet mode only the rebet button is hidden. Otherwise clear and double are
            // hidden, and isclearenable records that they were visible so HideHistory or HideRules
            // can bring them back.
            if (bIsRebetNSpinOn)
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

    }

    /// <summary>
    /// Reverses ShowHistory. Clear and double come back only if ShowHistory or ShowRules hid them,
    /// and the camera depth goes back to 1.
    /// </summary>
    public void HideHistory()
    {
        m_gHistory.SetActive(false);
        if (bIsRebetNSpinOn)
        {
            rebetButton.SetActive(true);
        }
        else
        {
            if (isclearenable)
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
    /// Works the same way as ShowHistory, but also refreshes the payout labels before the rules
    /// window is shown.
    /// </summary>
    public void ShowRules()
    {
        if (isRefreshChips)
        {
            ShowTweenLabel("Accept Refresh Amount");
        }
        else
        {
            if (isWindowopend)
            {
                HideHistory();
            }
            isWindowopend = true;
            updatePayoutsDetails();
            m_gRulesWindow.SetActive(true);
            m_CUICamera.GetComponent<Camera>().depth = 2;
            if (bIsRebetNSpinOn)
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

    }

    public void HideRules()
    {
        m_gRulesWindow.SetActive(false);
        m_CUICamera.GetComponent<Camera>().depth = 1;
        if (bIsRebetNSpinOn)
        {
            rebetButton.SetActive(true);
        }
        else
        {
            if (isclearenable)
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
    /// One-time setup. It finds the scene objects, registers OnGameMoveResponse for extension
    /// responses, creates empty bet lists, reads the ball start position, loads the balance after a
    /// short delay and hides the alert, history, rules, refresh and rebet UI. Setting
    /// maxTotalBetLimit and clearing the exposure table here fixes the table limits before any bet
    /// is placed.
    /// </summary>
    protected override void Start()
    {
        try
        {
            Screen.SetResolution(Screen.currentResolution.width, Screen.currentResolution.height, true);
        }
        catch (Exception e) { }
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        // The results view, the pink timer ring and the history window are each found once by name
        // or type, and later code uses them without null checks. The scene must contain them.
        results = (SpAmShowResultsMiniTimer)FindObjectOfType(typeof(SpAmShowResultsMiniTimer));
        bingoAtlas = otherScript.GetComponent<BingoAtlas>();
        pinkCircle = GameObject.Find("pink_circle");
        networkManager = GameObject.FindGameObjectWithTag("NetworkManager").GetComponent<NetworkManager>();
        sfxServer = networkManager.SfxServer;
        // This listener stays registered until reset() runs, from OnDestroy or LevelSelect.
        sfxServer.AddEventListener(SFSEvent.EXTENSION_RESPONSE, OnGameMoveResponse);

        m_gDisableClick = GameObject.FindGameObjectsWithTag("Disable");
        m_gBetRegion = GameObject.FindGameObjectsWithTag("BetRegion");
        m_gHistory = GameObject.Find("HistoryWindow");
        m_gHistory.SetActive(false);
        allBets = new SFSArray();
        allBetsInfo = new List<betInfo>();
        baseBallPosition = ballPosition.position;
        ballManager = ballPosition.parent.GetComponent<SpAmBallSpeedManagerMiniTimer>();
        maxTotalBetLimit = 1000000;
        bIsSpAmRoulette = true;
        clearButton.SetActive(false);
        doubleButton.SetActive(false);
        GetComponent<AudioSource>().clip = clipSound;
        playerIDLabel.text = networkManager.userID;
        // Makes this instance the one that the "MR" handler answers to.
        HashId = GetHashCode();
        StartCoroutine(GetBalance());
        m_gRulesWindow.SetActive(false);
        RefreshButton.SetActive(false);
        rebetButton.SetActive(false);
        try
        {
            AlertBox = GameObject.Find("AlertBox");
            AlertLabel = GameObject.Find("AlertMsg");
        }
        catch (Exception e)
        {

        }
        hideAlertBox();
        initmaxbets();

        ButtonHistory.interactable = true;
        ButtonRules.interactable = true;
        m_oZoom = Camera.main.GetComponent<ZoomLatest>();
        // Destroys every ButtonScript component, and every EventTrigger on a Button, in the loaded
        // scenes. After this, buttons respond only through their Button components.
        ButtonScript[] allButtonScripts = UnityEngine.Object.FindObjectsOfType<ButtonScript>();
        Debug.Log("Total button Script:" + allButtonScripts.Length);
        foreach (ButtonScript b in allButtonScripts)
        {
            UnityEngine.Object.Destroy(b.GetComponent<ButtonScript>());
        }

        Button[] allButtons = UnityEngine.Object.FindObjectsOfType<Button>();
        Debug.Log("Total button:" + allButtons.Length);

        foreach (Button b in allButtons)
        {
            if (b.gameObject.GetComponent<EventTrigger>())
                UnityEngine.Object.Destroy(b.gameObject.GetComponent<EventTrigger>());
        }
    }

    public GameObject m_CUICamera;
    public GameObject m_gWheelCam;
    public GameObject m_gUICam;
    ZoomLatest m_oZoom;
    bool refreshatend = false;
    bool paused = false, ispaused = false;
    private int pauseElaps;
    System.DateTime sdt;
    System.DateTime edt;
    bool isfocused = false;
    bool iswheeltime = false;
    private int idleTime;
    private int correction = 0;
    bool sitIdleSent = false;
    public Text hid;
    public Transform ChipObj;
    public GameObject otherScript;
    BingoAtlas bingoAtlas;
    public Text payoutforstraight, payoutforsplit, payoutforstreet, payoutforcorner;
    public Text payoutfordozen, payoutforevenodd, payoutforsix, payoutforzerofivebets;
    /// <summary>
    /// Called by Unity when the app is paused or resumed. If the wheel is spinning or the clock is
    /// at 40 or later, it sends "sitidle" with the clock second, leaves the room and sets
    /// iswheeltime, so the return path rejoins the room. A pause during betting only sends
    /// "sitidle" and records the pause time so OnApplicationFocus can move the clock forward.
    /// </summary>
    void OnApplicationPause(bool pauseStatus)
    {
        paused = pauseStatus;
        ISFSObject p1 = new SFSObject();
        if (bIsWheelRotating && paused || tot >= 40 && paused)
        {
            p1.PutInt("clockvalue", (int)tot);
            sfxServer.Send(new ExtensionRequest("sitidle", p1));
            sfxServer.Send(new LeaveRoomRequest());
            iswheeltime = true;
            sitIdleSent = true;
        }
        else if (paused)
        {
            // The elapsed stopwatch seconds and the wall-clock time at pause are saved, and
            // OnApplicationFocus adds the seconds spent away to them.
            pauseElaps = (int)(NetworkManager.st.ElapsedMilliseconds / 1000);
            sdt = System.DateTime.Now;
            if (tot < 35)
            {
                clearButton.SetActive(false);
                doubleButton.SetActive(false);
            }

            ButtonHistory.interactable = false;
            ButtonRules.interactable = false;
            p1.PutInt("clockvalue", (int)tot);
            sfxServer.Send(new ExtensionRequest("sitidle", p1));
            sitIdleSent = true;
        }



    }

    /// <summary>
    /// Called by Unity when focus is gained or lost, which includes startup. The restore work runs
    /// only after a "sitidle" was sent. After a pause during the spin, it sends "sitactive" and
    /// rejoins the last room. After a pause during betting, it sets the clock forward and turns the
    /// buttons back on according to the second reached.
    /// </summary>
    void OnApplicationFocus(bool focusStatus)
    {
        isfocused = focusStatus;
        ShowTweenLabel1("\tPlease wait\n ");

        if (bIsWheelRotating && isfocused && sitIdleSent == true || iswheeltime && isfocused && sitIdleSent == true)
        {
            bIsWheelRotating = false;
            sfxServer.Send(new ExtensionRequest("sitactive", new SFSObject()));
            networkManager.LastJoinRoom();
            ShowTweenLabel("\tPlease wait\n refreshing the screen");
            iswheeltime = false;
            sitIdleSent = false;
        }
        else if (isfocused && sitIdleSent == true)
        {
            clockRunning = false;
            edt = System.DateTime.Now;
            idleTime = (int)(edt - sdt).TotalSeconds;
            // The clock is set to the pause-time seconds plus the seconds spent away, less one.
            // Paused at second 20 and away 8 seconds, with correction 0, gives
            // setMiniTimerValue(27). clockRunning is false during the update so FixedUpdate does
            // not read a half-set clock.
            networkManager.setMiniTimerValue(correction + pauseElaps + idleTime - 1);
            tot = (int)(NetworkManager.st.ElapsedMilliseconds / 1000) + networkManager.getTimeValue;
            clockRunning = true;
            sentStatusFlag = false;
            sfxServer.Send(new ExtensionRequest("sitactive", new SFSObject()));
            ShowTweenLabel1("\tPlease wait\n ");
            ispaused = true;
            // Back before second 35. If bets are on the table and rebet is not pending, clear and
            // double return and bIsRebet is set so the bets are sent at second 37. Otherwise any
            // pending refresh is credited now.
            if (tot > 0 && tot < 35)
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
                    if (isRefreshChips)
                    {
                        stopBlinkRefresh();
                    }
                }
            }
            // Back during the spin window: betting stays closed and any pending refresh is
            // credited.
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
    /// Sets every pocket's exposure to zero. Called when the table is cleared.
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
    /// Shows an alert. Type 1 starts HideAlert so it closes after two seconds. Any other type stays
    /// until something hides it. A new message replaces the text of the one shown.
    /// </summary>
    void showAlertBox(string msg, int type)
    {
        alert.text = "Alert !";
        AlertBox.SetActive(true);
        AlertLabel.GetComponent<Text>().text = (msg);
        if (type == 1)
            StartCoroutine("HideAlert");
    }

    IEnumerator HideAlert()
    {
        yield return new WaitForSeconds(2f);
        hideAlertBox();
    }

    /// <summary>
    /// Turns on the Button components under each "Disable"-tagged object and activates every
    /// "BetRegion" object. Both sets were found once in Start, so objects created later are not
    /// included. DisableClick does the reverse.
    /// </summary>
    public void EnableClick()
    {
        foreach (GameObject go in m_gDisableClick)
        {
            Component[] btnGroup = go.GetComponentsInChildren<Button>();
            foreach (Button btn in btnGroup)
            {
                btn.enabled = true;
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
            Component[] btnGroup = go.GetComponentsInChildren<Button>();
            foreach (Button btn in btnGroup)
            {
                btn.enabled = false;
            }
        }
        foreach (GameObject go in m_gBetRegion)
        {
            go.SetActive(false);
        }
    }

    /// <summary>
    /// Waits 0.01 s before reading the network manager's chip count, then splits it into whole and
    /// fractional parts. "{0:00.00}" shows 5.5 as "05.50".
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

    bool mrflag = false;
    public Button ButtonHistory;
    public Button ButtonRules;
    public bool isWheelRotating = false;

    /// <summary>
    /// Keyboard shortcuts: D doubles and C clears, each only while its button is visible, so they
    /// follow the same rules as the buttons.
    /// </summary>
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.D) && doubleButton.active)
        {
            DoubleBet();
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
    /// Moves the shared clock so it reads v right now. If the clock reads 38 when v is 40,
    /// correction is 2 and timeValue goes up by 2. correction is then set back to 0, because the
    /// shift now lives in timeValue.
    /// </summary>
    void setCorrection(int v)
    {
        correction = v - ((int)(NetworkManager.st.ElapsedMilliseconds / 1000) + networkManager.getTimeValue);
        networkManager.timeValue = networkManager.timeValue + correction;
        correction = 0;
    }

    /// <summary>
    /// Drives the round every physics step while the clock runs and the network manager is not
    /// waiting. It recomputes tot, checks the connection, runs the betting phase (0–40) or the spin
    /// phase (after 40), and sends the bets when sendFlag is set. It relies on
    /// NetworkManager.totflag to tell the two phases apart.
    /// </summary>
    void FixedUpdate()
    {
        if (clockRunning && networkManager.waitFlag)
        {
            networkManager.setMiniTimerValue(correction + (int)(NetworkManager.st.ElapsedMilliseconds / 1000));

            tot = correction + (int)(NetworkManager.st.ElapsedMilliseconds / 1000) + networkManager.getTimeValue;
            checkNetWork();
            if (baseWheel.getFinalRotationFlag())
            {
                baseWheel.setFinalRotationFlag(false);
            }
            // totInitFlag is set when tot reaches Rouletteminitimervalue, and it skips the send
            // check on the following step.
            if (totInitFlag)
            {
                totInitFlag = false;
            }
            else
            {
                // The bets are sent once when tot reaches sendBetsSecond. sentStatusFlag stops a second
                // send while tot stays on that value across several frames, and it is reset near
                // the end of the round.
                if (tot == sendBetsSecond && !sentStatusFlag)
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
                    catch (Exception e) { }
                }
            }
            // At second 0 the player is prompted to rebet or place bets. After a resume that left
            // bets on the table, clear and double are shown again.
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
                if (ispaused && totalBet > 0 && !rebetButton.active)
                {
                    clearButton.SetActive(true);
                    doubleButton.SetActive(true);
                }
            }
            if (!networkManager.totflag)
            {
                if (tot >= 0 && tot <= 40)
                {
                    // Seconds left = 40 − tot. From 15 down to 6 the ring is yellow and betting is
                    // open. At 5 or fewer it turns red, betting closes and open windows are shut.
                    // Above 15 the ring is green. Closing the previous result runs only when
                    // betAcceptFlag goes from true to false, so it happens once.
                    if (40 - tot <= 15 && 40 - tot > 5)
                    {
                        if (!ButtonHistory.interactable)
                        {
                            ButtonHistory.interactable = true;
                            ButtonRules.interactable = true;
                        }
                        betAcceptFlag = true;
                        pinkCircle.GetComponent<Image>().color = Color.yellow;
                    }
                    else if (40 - tot <= 5)
                    {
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
                    // The ring drains in step with the clock: at tot 10 the fill is 1 − 10/40 =
                    // 0.75, and at 40 it is 0.
                    pinkCircle.GetComponent<Image>().fillAmount = 1 - tot / 40;
                    // Reaching 40 switches FixedUpdate to the spin phase until
                    // NetworkManager.totflag is cleared again.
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
                // During the spin the ring and the timer label are blanked and no bets are
                // accepted.
                if (tot > 40 && tot <= networkManager.Rouletteminitimervalue)
                {
                    betAcceptFlag = false;
                    pinkCircle.GetComponent<Image>().color = Color.clear;
                    TimerLabel.text = " ";
                    pinkCircle.GetComponent<Image>().fillAmount = 0;
                }

                // Near the end of the spin window the send guard is reset for the next round.
                // checkNclearReBet clears the table if the balance can no longer cover the last
                // stake. Otherwise, when bets remain, the rebet button is offered.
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
            if (sendSpin)
            {
                try
                {
                    sendSpin = false;
                }
                catch (Exception e) { }
            }
            // Once sendFlag is set it is cleared only inside SendBetDetails or
            // SendEmptyBetDetails, so a send that throws is tried again on the next step.
            if (sendFlag)
            {
                try
                {
                    // A send happens when the bets are new this round (bIsInitbet) or were
                    // re-accepted (bIsRebet). A zero total sends an empty list. Otherwise,
                    // leftover chips from the last round were never re-accepted, so they are
                    // removed and an empty list is sent.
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
                catch (Exception e) { }
            }
        }
    }

    /// <summary>
    /// Called every FixedUpdate. A dropped connection shows a message that stays up, and the
    /// network manager reloads the login screen.
    /// </summary>
    void checkNetWork()
    {
        if (!(sfxServer.IsConnected))
        {
            showAlertBox("Please Wait Network is not Responding", 2);
            networkManager.reLoadLoginScreen();
        }

    }

    void checkNetWork1()
    {
        showAlertBox("Please Wait Network is not Responding", 2);
        networkManager.reLoadLoginScreen();
    }

    void reLoadLoginScreen()
    {
        showAlertBox("ReLogin Again", 1);
        Application.LoadLevel(0);
    }

    /// <summary>
    /// Runs every check, even after one fails, so each problem shows a message, and the last
    /// message shown stays on screen. It checks the table limit, the balance, whether the amount
    /// already on this spot plus the chip reaches minBet, and whether the spot is already at
    /// maxBet.
    /// </summary>
    bool checkValidness(int bettype, string betpos, int minBet, int maxBet, double betAmt)
    {
        bool isValid = true;
        if (totalBet >= maxTotalBetLimit)
        {
            ShowTweenLabel("Max Bet Limit Reached!");
            isValid = false;
        }
        if ((dBalance <= 0) || betAmt > dBalance)
        {
            ShowTweenLabel("Insufficient Balance To Place Bet");
            isValid = false;
        }

        // For example, with minBet 5, nothing on the spot and a 2 chip, 0 + 2 < 5, so the bet is
        // refused.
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
            isValid = false;
        }
        if (getBetAmtOnPos(bettype, betpos) >= maxBet)
        {
            ShowTweenLabel("Maximum Bet Amount is :" + maxBet);
            isValid = false;
        }
        return isValid;
    }
    /// <summary>
    /// Adds up every stored bet whose type and position both match. A spot with no bet gives 0.
    /// </summary>
    double getBetAmtOnPos(int bettype, string betPos)
    {
        double tempBetOnPos = 0;
        ISFSObject tempBet = new SFSObject();
        for (int i = 0; i < allBets.Size(); i++)
        {
            tempBet = allBets.GetSFSObject(i);
            if ((betPos == tempBet.GetUtfString(betPosition)) && (bettype == tempBet.GetInt(betType)))
            {
                tempBetOnPos += tempBet.GetDouble(betAmount);
            }
        }
        return tempBetOnPos;
    }

    /// <summary>
    /// Used when old bets are kept for a new round. If the balance is below the last round's stake,
    /// the table is cleared and the previous result is closed, and false is returned. Otherwise the
    /// old bets can be played again.
    /// </summary>
    bool checkNclearReBet()
    {
        bool isPlayable = false;
        if (dBalance < prevBetTotal)
        {
            ClearAllBetOnTable();
            AppendPrevResult();
        }
        else
        {
            isPlayable = true;
        }
        return isPlayable;
    }
    /// <summary>
    /// Places one chip of betAmt on a spot. It refuses the chip in rebet mode or if a number would
    /// pass STRAIGHTMAX. It re-accepts last round's bets if the player starts betting without
    /// pressing Rebet. It then limits the amount to the spot maximum and the balance, and either
    /// merges it into an existing bet or creates a new chip and bet record.
    /// </summary>
    public override void AddSFSBetObject(int _betType, string _betPos, Vector3 _betPosition, ref Collider _betCollider, int _minBet, int _maxBet)
    {
        if (bIsRebetNSpinOn)
        {
            ShowTweenLabel("Please Click on Rebet button");
        }
        else
        {
            // _betPos must parse as an integer and map to numbers in getnos. For any other input,
            // getnos returns null.
            if (checkMaxBetForStraightBets(getnos(_betType, int.Parse(_betPos)), betAmt))
            {
                ShowTweenLabel("Max straight bet is " + STRAIGHTMAX);
            }
            else
            {
                // If the last result is still being shown, it is cleared and stored as history
                // before the new bet goes down.
                if (results.isAnim)
                {
                    results.ClearBet();
                    AppendPrevResult();
                }
                winLabel.text = string.Empty;
                if (checkValidness(_betType, _betPos, _minBet, _maxBet, betAmt))
                {
                    // bIsnewBet is false after a spin, while last round's chips are still held.
                    // Placing a chip then takes the old stake from the balance again and keeps
                    // those bets, if checkNclearReBet finds the balance covers them.
                    if (!bIsnewBet)
                    {
                        if (checkNclearReBet())
                        {
                            totalBet = prevBetTotal;
                            prevBetTotal = 0;
                            dBalance -= totalBet;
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

                    double tempAmt = betAmt;
                    if (tempAmt > _maxBet)
                    {
                        tempAmt = _maxBet;
                        ShowTweenLabel("Max Bet Limit Reached!");
                    }
                    // A chip larger than the balance is cut to the balance, if the spot would
                    // still pass minBet. With a 100 chip, a balance of 60, nothing on the spot and
                    // minBet 2, 0 + 60 > 2, so 60 is placed.
                    if ((tempAmt) > dBalance)
                    {
                        if (getBetAmtOnPos(_betType, _betPos) + dBalance > _minBet)
                        {
                            tempAmt = dBalance;
                        }
                        else
                        {
                            ShowTweenLabel("Insufficient balance to play");
                            return;
                        }
                    }

                    // CheckForOverrideBet returns true when it has merged the amount into an
                    // existing bet on this spot or refused it. A new chip is created only when
                    // there is no bet on the spot yet.
                    if (!CheckForOverrideBet(_betPos, _betType, tempAmt, _maxBet))
                    {
                        if (totalBet + tempAmt > maxTotalBetLimit)
                        {
                            ShowTweenLabel("Will Reach Max Total Bet Limit With This Chip, So Please Choose Another Chip");
                            return;
                        }

                        // If the total passes the table limit, the chip is cut to what fits. With
                        // a limit of 1000, a total of 990 and a chip of 20, the total becomes
                        // 1010, so the chip is set to 1000 − 990 = 10 and the total to 1000.
                        totalBet += tempAmt;
                        if (totalBet > maxTotalBetLimit)
                        {
                            tempAmt = maxTotalBetLimit - (totalBet - tempAmt);
                            totalBet = maxTotalBetLimit;
                            bIsTableMaxBetLimit = true;
                            ShowTweenLabel("Max Bet Limit Reached!");
                        }
                        GetComponent<AudioSource>().clip = clipSound;
                        GetComponent<AudioSource>().Play();
                        totalBetLabel.text = "" + totalBet.ToString();
                        dBalance -= tempAmt;
                        int[] tempbets = getnos(_betType, int.Parse(_betPos));
                        updateBetamounts(tempbets, tempAmt);
                        balanceLabel.text = "" + string.Format("{0:00.00}", (dBalance + fractdBalance));
                        Transform chipsPlaced = Instantiate(ChipObj);
                        chipsPlaced.parent = GameObject.Find("BetRegion").transform;
                        chipsPlaced.localScale = new Vector3(1.5f, 1.5f, 1.5f);
                        chipsPlaced.position = _betCollider.bounds.center;
                        chipsPlaced.localEulerAngles = new Vector3(0, 0, 0);
                        Text btAmt = chipsPlaced.GetComponentInChildren<Text>();
                        btAmt.text = tempAmt.ToString();
                        // allBetsInfo (the visual chips) and allBets (the records sent to the
                        // server) are always added to and removed from together. Their indexes
                        // must stay matched because other methods look chips up by the bet's
                        // index.
                        allBetsInfo.Add(new betInfo(chipsPlaced, _betCollider, _maxBet));
                        SFSObject tempBetObject = new SFSObject();
                        tempBetObject.PutInt(betType, _betType);
                        tempBetObject.PutUtfString(betPosition, _betPos);
                        tempBetObject.PutDouble(betAmount, tempAmt);
                        tempBetObject.PutInt(maxbetlimit, _maxBet);
                        allBets.AddSFSObject(tempBetObject);
                        if (!clearButton.active)
                        {
                            clearButton.SetActive(true);
                            doubleButton.SetActive(true);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Spreads betamt evenly over the bet's numbers and checks each number's current exposure plus
    /// its share, both rounded to two decimals, against STRAIGHTMAX. With 4990 on number 7, a 50
    /// straight chip gives 5040, so it returns true and the chip is refused.
    /// </summary>
    private bool checkMaxBetForStraightBets(int[] betson, double betamt)
    {
        bool checkMaxBetFlag = false;

        double numberOfBets = betson.Length;
        double amtOnPerBet = betamt / numberOfBets;

        for (int i = 0; i < betson.Length && !checkMaxBetFlag; i++)
        {
            double sum = Utils.getCustomRoundedNumber(doublearrbets[betson[i]],2) + Utils.getCustomRoundedNumber(amtOnPerBet,2);
            double difference = sum - STRAIGHTMAX;

            if (difference > 0)
            {
                checkMaxBetFlag = true;
            }
        }
        return checkMaxBetFlag;
    }

    /// <summary>
    /// Adds an even share of amt to each covered number. 12 on a street adds 4 to each of its three
    /// numbers.
    /// </summary>
    private void updateBetamounts(int[] betson, double amt)
    {
        double amtOnPerBet = amt / betson.Length;
        for (int i = 0; i < betson.Length; i++)
        {
            doublearrbets[betson[i]] += amtOnPerBet;
        }
    }

    /// <summary>
    /// Looks for an existing bet with the same type and position. If one is at its maximum, or the
    /// table limit has been reached, it shows a message and returns true without change. Otherwise
    /// it adds amt to that bet in place, charges the balance and returns true. It returns false
    /// only if no such bet exists.
    /// </summary>
    bool CheckForOverrideBet(string _betPos, int _betType, double amt, int _maxBet)
    {
        double tmp = 0; individualMaxFlag = false; totalMaxFlag = false;
        double holdTotalBet = totalBet, holdAmount = 0;


        ISFSObject tempBet = new SFSObject();
        for (int i = 0; i < allBets.Size(); i++)
        {
            holdAmount = 0;
            tempBet = allBets.GetSFSObject(i);
            if (_betPos == tempBet.GetUtfString(betPosition) && _betType == tempBet.GetInt(betType))
            {

                if (tempBet.GetDouble(betAmount) == _maxBet || bIsTableMaxBetLimit)
                {
                    ShowTweenLabel("Max Bet Limit Reached!");
                    return true;
                }
                else
                {
                    double tempAmt = amt;
                    holdAmount = tempBet.GetDouble(betAmount);
                    // amt becomes the new total on the spot, and tempAmt stays as the chip's
                    // value. Adding a 5 chip to an existing 10 gives amt 15, takes 5 from the
                    // balance and adds 5 to totalBet.
                    amt += tempBet.GetDouble(betAmount);                    
                    if ((tempAmt + holdTotalBet) > maxTotalBetLimit)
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

                    // holdTotalBet is the table total with this chip added. If it passes the table
                    // limit, totalBet is pinned at the limit and the table-limit flag is set, so
                    // later chips stop at the check above.
                    holdTotalBet += tempAmt;
                    if ((holdTotalBet) > maxTotalBetLimit)
                    {
                        if (!individualMaxFlag)
                        {
                            tmp = _maxBet - totalBet;
                            amt = tmp + holdAmount;
                        }
                        ShowTweenLabel("amt"+amt+"TempAmt"+tempAmt+"totalBet"+totalBet+"holdAmount"+holdAmount);
                        totalBet = maxTotalBetLimit;
                        bIsTableMaxBetLimit = true;
                        totalMaxFlag = true;
                    }                    
                    else
                    {
                        totalBet = holdTotalBet;
                    }
                    if (individualMaxFlag)
                    {
                        dBalance -= tempAmt;
                        int[] tempbets1 = getnos(_betType, int.Parse(_betPos));
                        updateBetamounts(tempbets1, tempAmt);
                    }
                    else if (totalMaxFlag)
                    {
                        dBalance -= tmp;
                        int[] tempbets1 = getnos(_betType, int.Parse(_betPos));
                        updateBetamounts(tempbets1, tmp);
                    }
                    else
                    {
                        dBalance -= tempAmt;
                        int[] tempbets1 = getnos(_betType, int.Parse(_betPos));
                        updateBetamounts(tempbets1, tempAmt);
                    }
                    balanceLabel.text = "" + string.Format("{0:00.00}", (dBalance + fractdBalance));
                    totalBetLabel.text = "" + totalBet.ToString();
                    // The stored amount and the chip's label are updated through the same index i,
                    // which depends on allBets and allBetsInfo being in the same order.
                    Transform chipsPlaced = allBetsInfo[i].chipsPlaced;
                    Text btAmt = chipsPlaced.GetComponentInChildren<Text>();
                    btAmt.text = "" + amt;
                    allBets.GetSFSObject(i).PutDouble(betAmount, amt);

                    GetComponent<AudioSource>().clip = clipSound;
                    GetComponent<AudioSource>().Play();
                    return true;
                }
            }
        }
        return false;
    }



    /// <summary>
    /// Handles server extension replies. "MR" carries the spin result, the win, the new balance and
    /// a hand id. "refreshChips" adds credit, and what the handler does with it depends on the
    /// clock second when it arrives.
    /// </summary>
    protected override void OnGameMoveResponse(BaseEvent evt)
    {
        string cmd = (string)evt.Params["cmd"];
        ISFSObject p = (SFSObject)evt.Params["params"];
        switch (cmd)
        {
            case "MR":
                // Only the current scene and the instance registered in HashId react. The spin
                // starts before the result is read, and a missing or non-numeric result triggers
                // checkNetWork1.
                if ((Application.loadedLevelName == loadLevelLabel) && (GetHashCode() == HashId))
                {
                    StartWheelRotation();
                    string r1Pos = string.Empty;
                    try
                    {
                        r1Pos = p.GetUtfString("result");
                    }
                    catch (Exception e)
                    {
                        checkNetWork1();
                    }
                    try
                    {
                        DestFinalWheelPosition(r1Pos);
                    }
                    catch (Exception e)
                    {
                        checkNetWork1();
                    }
                    r1Pos = string.Empty;
                    winAmt = p.GetUtfString("winamount");
                    mrflag = true;
                    refreshatend = false;
                    // The new balance is held in arrivedBalance until the wheel stops, so the
                    // visible balance doesn't change during the spin.
                    arrivedBalance = double.Parse(p.GetUtfString("realchips"));
                    try
                    {
                        // A hand id of "0" means no history row is written. Any other id is
                        // checked against handslist: an id seen before is treated as a connection
                        // problem, and a new one is stored.
                        string handid = p.GetUtfString("handid").Trim();
                        if (handid != "0")
                        {
                            m_sHandID = handid;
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
                    catch (Exception e)
                    {

                    }
                    // The result is tied to second 40, so every client moves into the spin phase
                    // at the same second.
                    setCorrection(40);
                    sendSpin = true;
                }
                clr = false;
                break;
            // At second 40, or during the spin before the wheel has stopped, the reported balance
            // is kept in tempDBalance and applied at stop. Before second 36, or after the spin has
            // ended, refreshAmount is added up and the refresh button blinks. Between 36 and 40,
            // exclusive, the message is ignored.
            case "refreshChips":
                if (Application.loadedLevelName == loadLevelLabel)
                {
                    if (tot == 40)
                    {
                        if (mrflag)
                        {
                            tempDBalance = p.GetDouble("realchips");
                            isRefreshChips = true;
                        }
                    }
                    else if (tot < 36)
                    {
                        isRefreshChips = true;
                        if (!isRefreshTaken)
                        {
                            try
                            {
                                refreshAmt = p.GetDouble("refreshAmount");
                                strtBlinkRefresh();
                                isRefreshTaken = true;
                            }
                            catch (Exception e) { }
                        }
                        else
                        {
                            double temp = p.GetDouble("refreshAmount");
                            refreshAmt += temp;
                        }
                    }
                    else if (tot > 40)
                    {
                        if (refreshatend)
                        {
                            isRefreshChips = true;
                            if (!isRefreshTaken)
                            {
                                try
                                {
                                    refreshAmt = p.GetDouble("refreshAmount");
                                    strtBlinkRefresh();
                                    isRefreshTaken = true;
                                }
                                catch (Exception e) { }
                            }
                            else
                            {
                                double temp = p.GetDouble("refreshAmount");
                                refreshAmt += temp;
                            }
                        }
                        else if (mrflag)
                        {
                            tempDBalance = p.GetDouble("realchips");
                            isRefreshChips = true;
                        }
                    }
                }
                break;
        }

    }

    /// <summary>
    /// Sends the whole bet list to the last joined room as "MD" and clears sendFlag.
    /// SendEmptyBetDetails sends an empty list in the same way.
    /// </summary>
    public override void SendBetDetails()
    {
        sendFlag = false; emptyflag = false;
        ISFSObject p = new SFSObject();
        p.PutSFSArray("MDOS", allBets);
        sfxServer.Send(new ExtensionRequest("MD", p, sfxServer.LastJoinedRoom));
    }

    public void SendEmptyBetDetails()
    {
        sendFlag = false; emptyflag = true;
        ISFSObject p = new SFSObject();
        p.PutSFSArray("MDOS", new SFSArray());
        sfxServer.Send(new ExtensionRequest("MD", p, sfxServer.LastJoinedRoom));
    }

    /// <summary>
    /// Sends the same parsed pocket number to the inner wheel and the ball, and stores it for the
    /// history. A non-integer string throws FormatException, which the "MR" handler catches.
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
    /// Runs at most once per round: clr is set here and reset only when an "MR" arrives. It puts
    /// the last result at the front of pr and shows the six newest side by side, then clears the
    /// hand id and win labels.
    /// </summary>
    void AppendPrevResult()
    {
        if (!clr)
        {
            pr.AddFirst(results.previewsResult);
            previousResultsLabel.text = string.Empty;
            int i = 0;
            foreach (string s in pr)
            {
                if (i < 6)
                {
                    previousResultsLabel.text += s;
                }
                i++;
            }
            hid.text = string.Empty;
            winLabel.text = string.Empty;
            clr = true;
        }
    }

    /// <summary>
    /// Newest entry first. pr holds result strings. handslist holds hand ids and keeps growing, so
    /// a repeated id can be detected.
    /// </summary>
    LinkedList<string> pr = new LinkedList<string>();
    LinkedList<string> handslist = new LinkedList<string>();
    /// <summary>
    /// Starts the spin. It resets the ball to its start pose, plays the looping spin sound, pushes
    /// the ball and starts the base wheel. totalBet is saved as prevBetTotal and bIsnewBet is set
    /// to false, so the stake is already counted and any later reuse of these bets must charge
    /// again.
    /// </summary>
    public override void StartWheelRotation()
    {
        sendSpin = false;
        GetComponent<SpAmCloseCamMiniTimer>().m_bGetBallPos = false;
        SpAmBaseRotationMiniTimer.m_bkeepRotating = false;
        ZoomPositions();
        GetComponent<AudioSource>().clip = SpinSounds;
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


    bool clockRunning = true;

    /// <summary>
    /// Selects the 2 chip. Each AddChip method works the same way: the previous chip
    /// (betChips[lastBetChip − 1]) goes back to normal size and becomes clickable, and the new one
    /// grows to 1.3× and is made non-clickable. Slots 1–8 hold 2, 5, 10, 50, 100, 500, 1000 and
    /// 3000. lastBetChip 0 means no chip has been chosen yet.
    /// </summary>
    public void AddChip2()
    {
        betAmt = 2;
        if (lastBetChip != 0)
        {

            betChips[lastBetChip - 1].interactable = true;
            GameObject g1 = GameObject.Find(betChips[lastBetChip - 1].name);
            g1.transform.localScale = new Vector3(1f, 1f, 1f);
            lastBetChip = 1;
            GameObject g2 = GameObject.Find(betChips[lastBetChip - 1].name);
            g2.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
            betChips[lastBetChip - 1].interactable = false;
        }
        else
        {
            lastBetChip = 1;
            GameObject g2 = GameObject.Find(betChips[lastBetChip - 1].name);
            g2.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
            betChips[lastBetChip - 1].interactable = false;
        }
    }
    public void AddChip5()
    {
        betAmt = 5;
        if (lastBetChip != 0)
        {

            betChips[lastBetChip - 1].interactable = true;
            GameObject g1 = GameObject.Find(betChips[lastBetChip - 1].name);
            g1.transform.localScale = new Vector3(1f, 1f, 1f);
            lastBetChip = 2;
            GameObject g2 = GameObject.Find(betChips[lastBetChip - 1].name);
            g2.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
            betChips[lastBetChip - 1].interactable = false;
        }
        else
        {
            lastBetChip = 2;
            GameObject g2 = GameObject.Find(betChips[lastBetChip - 1].name);
            g2.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
            betChips[lastBetChip - 1].interactable = false;
        }
    }
    public void AddChip10()
    {
        betAmt = 10;
        if (lastBetChip != 0)
        {

            betChips[lastBetChip - 1].interactable = true;
            GameObject g1 = GameObject.Find(betChips[lastBetChip - 1].name);
            g1.transform.localScale = new Vector3(1f, 1f, 1f);
            lastBetChip = 3;
            GameObject g2 = GameObject.Find(betChips[lastBetChip - 1].name);
            g2.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
            betChips[lastBetChip - 1].interactable = false;
        }
        else
        {
            lastBetChip = 3;
            GameObject g2 = GameObject.Find(betChips[lastBetChip - 1].name);
            g2.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
            betChips[lastBetChip - 1].interactable = false;
        }
    }
    public void AddChip50()
    {
        betAmt = 50;
        if (lastBetChip != 0)
        {
            betChips[lastBetChip - 1].interactable = true;
            GameObject g1 = GameObject.Find(betChips[lastBetChip - 1].name);
            g1.transform.localScale = new Vector3(1f, 1f, 1f);
            lastBetChip = 4;
            GameObject g2 = GameObject.Find(betChips[lastBetChip - 1].name);
            g2.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
            betChips[lastBetChip - 1].interactable = false;
        }
        else
        {
            lastBetChip = 4;
            GameObject g2 = GameObject.Find(betChips[lastBetChip - 1].name);
            g2.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
            betChips[lastBetChip - 1].interactable = false;
        }
    }
    public void AddChip100()
    {
        betAmt = 100;
        if (lastBetChip != 0)
        {
            betChips[lastBetChip - 1].interactable = true;
            GameObject g1 = GameObject.Find(betChips[lastBetChip - 1].name);
            g1.transform.localScale = new Vector3(1f, 1f, 1f);
            lastBetChip = 5;
            GameObject g2 = GameObject.Find(betChips[lastBetChip - 1].name);
            g2.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
            betChips[lastBetChip - 1].interactable = false;
        }
        else
        {
            lastBetChip = 5;
            GameObject g2 = GameObject.Find(betChips[lastBetChip - 1].name);
            g2.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
            betChips[lastBetChip - 1].interactable = false;
        }
    }
    public void AddChip500()
    {
        betAmt = 500;
        if (lastBetChip != 0)
        {
            betChips[lastBetChip - 1].interactable = true;
            GameObject g1 = GameObject.Find(betChips[lastBetChip - 1].name);
            g1.transform.localScale = new Vector3(1f, 1f, 1f);
            lastBetChip = 6;
            GameObject g2 = GameObject.Find(betChips[lastBetChip - 1].name);
            g2.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
            betChips[lastBetChip - 1].interactable = false;
        }
        else
        {
            lastBetChip = 6;
            GameObject g2 = GameObject.Find(betChips[lastBetChip - 1].name);
            g2.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
            betChips[lastBetChip - 1].interactable = false;
        }
    }
    public void AddChip1k()
    {
        betAmt = 1000;
        if (lastBetChip != 0)
        {
            betChips[lastBetChip - 1].interactable = true;
            GameObject g1 = GameObject.Find(betChips[lastBetChip - 1].name);
            g1.transform.localScale = new Vector3(1f, 1f, 1f);
            lastBetChip = 7;
            GameObject g2 = GameObject.Find(betChips[lastBetChip - 1].name);
            g2.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
            betChips[lastBetChip - 1].interactable = false;
        }
        else
        {
            lastBetChip = 7;
            GameObject g2 = GameObject.Find(betChips[lastBetChip - 1].name);
            g2.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
            betChips[lastBetChip - 1].interactable = false;
        }
    }
    public void AddChip3k()
    {
        betAmt = 3000;
        if (lastBetChip != 0)
        {
            betChips[lastBetChip - 1].interactable = true;
            GameObject g1 = GameObject.Find(betChips[lastBetChip - 1].name);
            g1.transform.localScale = new Vector3(1f, 1f, 1f);
            lastBetChip = 8;
            GameObject g2 = GameObject.Find(betChips[lastBetChip - 1].name);
            g2.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
            betChips[lastBetChip - 1].interactable = false;
        }
        else
        {
            lastBetChip = 8;
            GameObject g2 = GameObject.Find(betChips[lastBetChip - 1].name);
            g2.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
            betChips[lastBetChip - 1].interactable = false;
        }
    }

    /// <summary>
    /// Removes every bet record and chip and turns the bet colliders back on. The stake is refunded
    /// only when bIsnewBet is true, meaning it was charged for this round. Then the flags go back
    /// to fresh-bet mode and the exposure table is cleared. prevBetTotal is set before totalBet is
    /// zeroed, so it holds the stake that was just cleared.
    /// </summary>
    protected override void ClearAllBetOnTable()
    {
        // Removes from the end each time, so the index of the last element is always valid.
        int a = allBets.Size() - 1;
        while (allBets.Size() != 0)
        {
            allBets.RemoveElementAt(a);
            a = allBets.Size() - 1;
        }
        foreach (betInfo bInfo in allBetsInfo)
        {
            UnityEngine.Object.Destroy(bInfo.chipsPlaced.gameObject);
            bInfo.betCollider.enabled = true;
        }
        allBetsInfo.Clear();
        if (bIsnewBet)
        {
            dBalance += totalBet;
            balanceLabel.text = "" + string.Format("{0:00.00}", (dBalance + fractdBalance));
        }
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

    /// <summary>
    /// Called when the wheel has stopped. It rounds the win to two places, writes a history row
    /// when the hand id is not "0" and loads the new balance. It hides the chips but keeps them in
    /// allBetsInfo so Rebet can show them again. bIsWheelRotating is cleared, and refreshatend is
    /// set so a later refresh counts as arriving after the spin.
    /// </summary>
    public override void CheckIfWheelHasStop()
    {
        numWheelStopMoving++;
        int num = 0;

        if (numWheelStopMoving >= num)
        {
            if (bIsSpAmRoulette)
            {
                GetComponent<SpAmCloseCamMiniTimer>().SetCamPosition();
            }
            numWheelStopMoving = 0;
            // winAmt must hold a number. A win of "12.345" is shown as 12.35.
            double temp = double.Parse(winAmt);
            winAmt = System.Math.Round(temp, 2) + string.Empty;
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
                hid.text = "-----";
            }
            // A refresh balance received during the spin takes the place of the balance from "MR".
            // Either way it is split into whole and fractional parts.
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
            balanceLabel.text = "" + string.Format("{0:00.00}", (dBalance + fractdBalance));
            if (allBetsInfo != null)
            {
                foreach (betInfo bInfo in allBetsInfo)
                {
                    bInfo.chipsPlaced.gameObject.SetActive(false);
                }
                totalBetLabel.text = string.Empty;
            }
            bIsWheelRotating = false;
            isWheelRotating = false;

            mrflag = false;
            refreshatend = true;
            winAmt = string.Empty;

        }
    }
    public void ShowTweenLabel(string label)
    {
        showAlertBox(label, 1);
    }

    /// <summary>
    /// Same as ShowTweenLabel, but always closes itself after two seconds.
    /// </summary>
    public void ShowTweenLabel1(string label)
    {
        alert.text = "Alert !";
        AlertBox.SetActive(true);
        AlertLabel.GetComponent<Text>().text = (label);
        StartCoroutine("HideAlert");
    }

    /// <summary>
    /// Removes the first bet that matches both type and position. Its share is taken off each
    /// covered number and it is taken off totalBet. In normal mode the amount goes back to the
    /// balance. In rebet mode the other held bets are accepted for this round, and the new total is
    /// charged without needing Rebet.
    /// </summary>
    public void RemoveBet(int _betType, string _betPos)
    {
        ISFSObject tempBet = new SFSObject();
        int index = 0;
        bool isBetFound = false;
        for (int i = 0; i < allBets.Size(); i++)
        {
            tempBet = allBets.GetSFSObject(i);
            if ((tempBet.GetInt(betType) == _betType))
            {
                if (tempBet.GetUtfString(betPosition) == _betPos)
                {
                    if (!bIsRebetNSpinOn)
                    {
                        double tempamt = tempBet.GetDouble(betAmount);
                        int[] tempbets1 = getnos(_betType, int.Parse(_betPos));
                        clearBetamountsArray(tempbets1, tempamt);
                        totalBet -= tempamt;
                        totalBetLabel.text = "" + totalBet;
                        dBalance += tempamt;
                        balanceLabel.text = "" + string.Format("{0:00.00}", (dBalance + fractdBalance));
                    }
                    else
                    {
                        double tempamt = tempBet.GetDouble(betAmount);
                        int[] tempbets1 = getnos(_betType, int.Parse(_betPos));
                        clearBetamountsArray(tempbets1, tempamt);
                        totalBet -= tempamt;
                        // If bets 10 and 20 are held from last round and the 10 is removed,
                        // totalBet becomes 20 and the balance is reduced by 20, which accepts the
                        // remaining bet.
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
                    balanceLabel.text = "" + string.Format("{0:00.00}", (dBalance + fractdBalance));
                    UnityEngine.Object.Destroy(allBetsInfo[i].chipsPlaced.gameObject);
                    index = i;
                    isBetFound = true;
                    break;
                }
            }
        }
        // Both lists are trimmed at the same index so they stay in step. Any removal clears the
        // table-limit flag.
        if (isBetFound)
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
            if (allBets.Size() <= 0 || allBets == null)
            {
                clearButton.SetActive(false);
                doubleButton.SetActive(false);
            }
        }
        catch (Exception e) { }

    }

    /// <summary>
    /// Clears the table when the wheel is idle, no refresh is pending and betting is open.
    /// Otherwise it only shows a message.
    /// </summary>
    public void ClearAllBet()
    {
        if (isWheelRotating)
        {
            ShowTweenLabel("Please wait");
        }
        else if (isRefreshChips)
        {
            ShowTweenLabel("Accept Refresh Amount");
        }
        else
        {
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

    private void AnimateChipClear()
    {
        StartCoroutine("WaitAndClear");
    }

    private void RestorePreviousResults()
    {
        previousResultsLabel.text = string.Empty;
    }

    IEnumerator WaitAndClear()
    {

        yield return new WaitForSeconds(0);
        ClearAllBetOnTable();
    }

    /// <summary>
    /// Accepts last round's hidden bets for this round while betting is open. It charges totalBet
    /// again, shows the chips, hides the rebet button and sets bIsRebet so FixedUpdate sends them.
    /// If the balance is short, the bets are cleared instead.
    /// </summary>
    public void Rebet()
    {
        if (!BetAcceptFlag)
        {
            ShowTweenLabel("No More Play Please");
        }
        else
        {
            if (isRefreshChips)
            {
                ShowTweenLabel("Accept Refresh Amount");
            }
            else
            {
                if (!bIsWheelRotating)
                {
                    if ((dBalance - totalBet) >= 0)
                    {
                        dBalance -= totalBet;
                        balanceLabel.text = "" + string.Format("{0:00.00}", (dBalance + fractdBalance));
                        bIsnewBet = true;
                        bIsInitbet = false;
                        AppendPrevResult();
                        results.ClearBet();
                        bIsRebetNSpinOn = false;
                        rebetButton.SetActive(false);
                        clearButton.SetActive(true);
                        doubleButton.SetActive(true);
                        foreach (betInfo bInfo in allBetsInfo)
                        {
                            bInfo.chipsPlaced.gameObject.SetActive(true);
                        }
                        totalBetLabel.text = "" + prevBetTotal;
                        bIsRebet = true;
                        winLabel.text = string.Empty;
                    }
                    else
                    {
                        ShowTweenLabel("Insufficient Balance");
                        rebetButton.SetActive(false);
                        ClearAllBet();
                    }
                }
            }
        }
    }
    /// <summary>
    /// Returns true if doubling any one bet would take it past its own stored limit. A 30 bet with
    /// a limit of 50 gives 60 &gt; 50, so it returns true.
    /// </summary>
    public bool isAnyBetReachedMaxBet()
    {
        bool flag = false;
        ISFSObject tempBet = new SFSObject();
        for (int i = 0; i < allBets.Size() && !flag; i++)
        {
            tempBet = allBets.GetSFSObject(i);
            double TempBetAmt = tempBet.GetDouble(betAmount);
            double TempMaxBet = tempBet.GetInt(maxbetlimit);
            if ((TempBetAmt + TempBetAmt) > TempMaxBet)
            {
                flag = true;
            }
        }
        return flag;
    }

    /// <summary>
    /// Returns false if doubling any number's exposure would pass STRAIGHTMAX.
    /// </summary>
    private bool canDoubleStraightBets()
    {
        bool flag = true;

        for (int i = 0; i < doublearrbets.Length && flag; i++)
        {
            if ((doublearrbets[i] + doublearrbets[i]) > STRAIGHTMAX)
            {
                flag = false;
            }
        }

        return flag;
    }

    /// <summary>
    /// Doubles every bet on the table, but only when the wheel is idle, betting is open, no refresh
    /// is pending, no bet or number would pass its limit, and the table total and the balance both
    /// allow it. If the old bets haven't been charged this round (bIsnewBet is false), twice the
    /// total is needed: once to accept them and once for the extra amount.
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
        else
        {
            if (isRefreshChips)
            {
                ShowTweenLabel("Accept Refresh Amount");
            }
            else
            {
                if (isAnyBetReachedMaxBet())
                {
                    ShowTweenLabel("Some Bets Will Reach MaxBet Limit, While Doing Double");
                }
                else
                {
                    if (!canDoubleStraightBets())
                    {
                        ShowTweenLabel("Max Straight Bet Reached ");
                    }
                    else
                    {
                        if (totalBet + totalBet > maxTotalBetLimit)
                        {
                            ShowTweenLabel("Spot play Reached MaxBet ");
                        }
                        else if ((bIsnewBet ? totalBet : totalBet + totalBet) > dBalance)
                        {
                            ShowTweenLabel("Insufficient Balance!");
                        }
                        else
                        {
                            if (!bIsWheelRotating && (dBalance - totalBet) >= 0 && BetAcceptFlag)
                            {
                                // Held bets from last round are charged here first, and bIsRebet
                                // makes sure the doubled set is sent.
                                if ((dBalance - totalBet) >= 0 && !bIsnewBet)
                                {
                                    dBalance -= totalBet;
                                    bIsRebet = true;
                                }
                                bIsnewBet = true;
                                results.ClearBet();
                                AppendPrevResult();
                                bIsRebetNSpinOn = false;
                                ISFSObject tempBet = new SFSObject();
                                for (int i = 0; i < allBets.Size(); i++)
                                {
                                    tempBet = allBets.GetSFSObject(i);
                                    double tempAmt = tempBet.GetDouble(betAmount);
                                    // Stops partway if the table limit is reached, so earlier bets
                                    // may already be doubled when this happens.
                                    if (totalBet >= maxTotalBetLimit)
                                    {
                                        return;
                                    }

                                    if (tempAmt == allBetsInfo[i].maxBet)
                                    {
                                        ShowTweenLabel("Max Bet Limit Reached!");
                                    }
                                    else
                                    {
                                        double tempAmt1 = tempAmt;
                                        // Because isAnyBetReachedMaxBet has already turned away
                                        // anything over the limit, this only fires when doubling
                                        // lands exactly on the limit. A 25 bet with a limit of 50
                                        // adds 25 and becomes 50.
                                        if ((tempAmt + tempAmt) >= allBetsInfo[i].maxBet)
                                        {
                                            tempAmt1 = allBetsInfo[i].maxBet - tempAmt;
                                            totalBet += tempAmt1; tempAmt = allBetsInfo[i].maxBet;
                                            dBalance -= tempAmt1;
                                            if (dBalance < 0) { return; }
                                            balanceLabel.text = "" + string.Format("{0:00.00}", (dBalance + fractdBalance));
                                        }
                                        else
                                        {
                                            totalBet += tempAmt; dBalance -= tempAmt;
                                            if (dBalance < 0) { return; }
                                            balanceLabel.text = "" + string.Format("{0:00.00}", (dBalance + fractdBalance));
                                            tempAmt += tempAmt;
                                        }
                                        if (totalBet > maxTotalBetLimit)
                                        {
                                            tempAmt = maxTotalBetLimit - (totalBet - tempAmt);
                                            totalBet = maxTotalBetLimit;
                                            bIsTableMaxBetLimit = true;
                                        }
                                        totalBetLabel.text = "" + totalBet.ToString();
                                        allBetsInfo[i].chipsPlaced.GetComponentInChildren<Text>().text = tempAmt + "";
                                        allBets.GetSFSObject(i).PutDouble(betAmount, tempAmt);
                                    }
                                }

                                // The exposure table is doubled as one step after all bets have
                                // been updated.
                                doubleStriaghtBets();
                            }
                            else if (!BetAcceptFlag)
                            {
                                ShowTweenLabel("No More Play Please");
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Multiplies every pocket's exposure by two.
    /// </summary>
    private void doubleStriaghtBets()
    {
        for (int i = 0; i < doublearrbets.Length; i++)
        {
            doublearrbets[i] *= 2;
        }
    }

    public void RefreshChips(){
        stopBlinkRefresh();
    }

    /// <summary>
    /// Shows the refresh button and starts it blinking. stopBlinkRefresh, run by the button or by
    /// the clock, adds the credit.
    /// </summary>
    void strtBlinkRefresh()
    {
        RefreshButton.SetActive(true);
        StartCoroutine("blinkButton");
    }

    /// <summary>
    /// Adds the collected refresh amount to the balance and splits the total into whole and
    /// fractional parts again. A 7.75 refresh on 100 + 0.5 gives 108.25, so dBalance is 108 and
    /// fractdBalance is 0.25. Then the refresh state is cleared so the next refresh starts from
    /// zero.
    /// </summary>
    void stopBlinkRefresh()
    {
        StopCoroutine("blinkButton");
        isRefreshChips = false;
        RefreshButton.SetActive(false);
        dBalance += refreshAmt;
        refreshAmt = 0;
        double_dBalance = dBalance + fractdBalance;
        dBalance = (int)double_dBalance;
        fractdBalance = double_dBalance - dBalance;
        balanceLabel.text = string.Empty + string.Format("{0:00.00}", (dBalance + fractdBalance));
        isRefreshTaken = false;
    }

    /// <summary>
    /// Switches between the "refresh" and "refresh2" sprites every 0.4 s. Once the clock is between
    /// 35 and 40, it credits the refresh itself, so it doesn't stay pending into the send.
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
            if (tot >= 35 && tot < 40)
            {
                stopBlinkRefresh();
            }
        }
    }

    /// <summary>
    /// Leaves the room, asks the server for the chip count and removes the response listener so
    /// this instance stops reacting to replies.
    /// </summary>
    public void LevelSelect()
    {
        sfxServer.Send(new LeaveRoomRequest());
        sfxServer.Send(new ExtensionRequest("getchips", new SFSObject()));
        reset();
    }

    void OnDestroy()
    {
        reset();
    }

    void reset()
    {
        sfxServer.RemoveEventListener(SFSEvent.EXTENSION_RESPONSE, OnGameMoveResponse);
    }

    /// <summary>
    /// Takes an even share of betamt off each covered number, but only where the rounded exposure
    /// is at least the rounded share. Removing a 10 split takes 5 from each of its two numbers.
    /// </summary>
    private void clearBetamountsArray(int[] clearson, double betamt)
    {
        double amtOnPerBet = betamt / clearson.Length;
        for (int i = 0; i < clearson.Length; i++)
        {
            if (System.Math.Round(doublearrbets[clearson[i]]) >= System.Math.Round(amtOnPerBet))
            {
                doublearrbets[clearson[i]] -= amtOnPerBet;
            }
        }
    }

    /// <summary>
    /// Each payout label shows the value from WheelGamesPayoutDetails multiplied by 10.
    /// </summary>
    private void updatePayoutsDetails()
    {
        int payoutmultiplier = 10;
        payoutforstraight.text = string.Empty + (WheelGamesPayoutDetails.getStraightBet() * payoutmultiplier);
        payoutforsplit.text = string.Empty + (WheelGamesPayoutDetails.getSplitBet() * payoutmultiplier);
        payoutforstreet.text = string.Empty + (WheelGamesPayoutDetails.getStreetBet() * payoutmultiplier);
        payoutforcorner.text = string.Empty + (WheelGamesPayoutDetails.getCarnorBet() * payoutmultiplier);
        payoutfordozen.text = string.Empty + (WheelGamesPayoutDetails.getDozenBet() * payoutmultiplier);
        payoutforevenodd.text = string.Empty + (WheelGamesPayoutDetails.getEvenoddBet() * payoutmultiplier);
        payoutforsix.text = string.Empty + (WheelGamesPayoutDetails.getSixBet() * payoutmultiplier);
        payoutforzerofivebets.text = string.Empty + (WheelGamesPayoutDetails.getDoublezeroonerowBet() * payoutmultiplier);
    }

    /// <summary>
    /// Maps a bet type and position to the pocket numbers it covers, with 37 as "00". The result is
    /// used to spread the stake in the exposure table. Unknown combinations fall through to null.
    /// </summary>
    public int[] getnos(int bettype, int betpos)
    {
        switch (bettype)
        {
            case OTHERBETS:
                switch (betpos)
                {
                    // Positions 1–6 of OTHERBETS are red, black, even, odd, 1–18 and 19–36. For
                    // red, i below 5 gives 1, 3, 5, 7, 9, i from 5 to 8 gives 12–18 even, i from 9
                    // to 13 gives 19–27 odd, and i from 14 to 17 gives 30–36 even. Black uses the
                    // opposite rule.
                    case 1:
                        int[] redNumbers = new int[18];
                        for (int i = 0; i < 18; i++)
                        {
                            if (i < 5 || (i > 8 && i < 14))
                                redNumbers[i] = (2 * i) + 1;
                            else
                                redNumbers[i] = 2 * (i + 1);
                        }
                        return redNumbers;
                    case 2:
                        int[] blackNumbers = new int[18];
                        for (int i = 0; i < 18; i++)
                        {
                            if (i < 5 || (i > 8 && i < 14))
                                blackNumbers[i] = 2 * (i + 1);
                            else
                                blackNumbers[i] = (2 * i) + 1;
                        }
                        return blackNumbers;
                    case 3:
                        int[] evenNumbers = new int[18];
                        for (int i = 0; i < 18; i++)
                        {
                            evenNumbers[i] = 2 * (i + 1);
                        }
                        return evenNumbers;
                    case 4:
                        int[] oddNumbers = new int[18];
                        for (int i = 0; i < 18; i++)
                        {
                            oddNumbers[i] = (2 * i) + 1;
                        }
                        return oddNumbers;
                    case 5:
                        int[] lowNumbers = new int[18];
                        for (int i = 0; i < 18; i++)
                        {
                            lowNumbers[i] = i + 1;
                        }
                        return lowNumbers;
                    case 6:
                        int[] highNumbers = new int[18];
                        for (int i = 0; i < 18; i++)
                        {
                            highNumbers[i] = i + 19;
                        }
                        return highNumbers;
                }
                break;
            case STRAIGHT:
                int[] retnum = new int[1];
                retnum[0] = betpos;
                return retnum;
            case SPLIT:
                int[] retnum9 = new int[2];
                // Split positions come in three blocks of 11, then a block of 24 higher up.
                // Position 1 covers 1 and 4, position 12 covers 2 and 5, and position 23 covers 3
                // and 6. From position 34 on, (betpos − 34) % 12 picks the row and the division by
                // 12 moves the pair by one: 34 covers 1 and 2, and 46 covers 2 and 3.
                switch ((betpos - 1) / 11)
                {
                    case 0:
                        retnum9[0] = (3 * betpos) - 2;
                        retnum9[1] = (3 * betpos) + 1;
                        return retnum9;
                    case 1:
                        retnum9[0] = 3 * (betpos - 11) - 1;
                        retnum9[1] = 3 * (betpos - 11) + 2;
                        return retnum9;
                    case 2:
                        retnum9[0] = 3 * (betpos - 22);
                        retnum9[1] = 3 * (betpos - 22) + 3;
                        return retnum9;
                    case 3:
                    case 4:
                    case 5:
                        retnum9[0] = 3 * ((betpos - 34) % 12) + 1 + (betpos - 34) / 12;
                        retnum9[1] = 3 * ((betpos - 34) % 12) + 2 + (betpos - 34) / 12;
                        return retnum9;
                }
                return retnum9;
            // Street n covers 3n−2 through 3n, so street 1 covers 1, 2 and 3.
            case STREET:
                int[] retnum10 = { (3 * betpos) - 2, (3 * betpos) - 1, (3 * betpos) };
                return retnum10;
            case CORNER:
                int[] retnum11 = new int[4];
                // Positions below 12 cover 3n−2, 3n−1, 3n+1 and 3n+2, so position 1 covers 1, 2, 4
                // and 5. Positions from 12 up use (betpos + 1) % 12: position 12 covers 2, 3, 5
                // and 6, and position 22 covers 32, 33, 35 and 36.
                if (betpos < 12)
                {
                    retnum11[0] = (3 * betpos) - 2;
                    retnum11[1] = (3 * betpos) - 1;
                    retnum11[2] = (3 * betpos) + 1;
                    retnum11[3] = (3 * betpos) + 2;
                }
                else
                {
                    retnum11[0] = 3 * ((betpos + 1) % 12) - 1;
                    retnum11[1] = 3 * ((betpos + 1) % 12);
                    retnum11[2] = 3 * ((betpos + 1) % 12) + 2;
                    retnum11[3] = 3 * ((betpos + 1) % 12) + 3;
                }
                return retnum11;
            // These bets cover 0 and 37 (the "00" pocket) together with nearby numbers. Position 9
            // covers all five of 0, 00, 1, 2 and 3.
            case FIVE:
                switch (betpos)
                {
                    case 1:
                        int[] retnum0 = { 0, 37 };
                        return retnum0;
                    case 2:
                        int[] retnum1 = { 0, 1 };
                        return retnum1;
                    case 3:
                        int[] retnum2 = { 0, 2 };
                        return retnum2;
                    case 4:
                        int[] retnum3 = { 2, 37 };
                        return retnum3;
                    case 5:
                        int[] retnum4 = { 3, 37 };
                        return retnum4;
                    case 6:
                        int[] retnum5 = { 0, 1, 2 };
                        return retnum5;
                    case 7:
                        int[] retnum6 = { 0, 37, 2 };
                        return retnum6;
                    case 8:
                        int[] retnum7 = { 2, 37, 3 };
                        return retnum7;
                    case 9:
                        int[] retnum8 = { 0, 37, 1, 2, 3 };
                        return retnum8;
                }
                break;
            case LINE:
                int[] retnum12 = new int[6];
                retnum12[0] = (3 * betpos) - 2;
                retnum12[1] = (3 * betpos) - 1;
                retnum12[2] = (3 * betpos);
                retnum12[3] = (3 * betpos) + 1;
                retnum12[4] = (3 * betpos) + 2;
                retnum12[5] = (3 * betpos) + 3;
                return retnum12;
            // Dozen n covers 12(n−1)+1 to 12n. Column n covers every third number from n, so
            // column 1 covers 1, 4, … 34.
            case DOZEN:
                switch (betpos)
                {
                    case 1:
                        int[] retnum4 = new int[12];
                        for (int i = 0; i < 12; i++)
                        {
                            retnum4[i] = i + 1;
                        }
                        return retnum4;
                    case 2:
                        int[] retnum5 = new int[12];
                        for (int i = 0; i < 12; i++)
                        {
                            retnum5[i] = 12 + (i + 1);
                        }
                        return retnum5;
                    case 3:
                        int[] retnum6 = new int[12];
                        for (int i = 0; i < 12; i++)
                        {
                            retnum6[i] = 24 + (i + 1);
                        }
                        return retnum6;
                }
                break;
            case COLUMN:
                switch (betpos)
                {
                    case 1:
                        int[] retnum7 = new int[12];
                        for (int i = 0; i < 12; i++)
                        {
                            retnum7[i] = 3 * i + 1;
                        }
                        return retnum7;
                    case 2:
                        int[] retnum8 = new int[12];
                        for (int i = 0; i < 12; i++)
                        {
                            retnum8[i] = 3 * i + 2;
                        }
                        return retnum8;
                    case 3:
                        int[] retnum13 = new int[12];
                        for (int i = 0; i < 12; i++)
                        {
                            retnum13[i] = 3 * i + 3;
                        }
                        return retnum13;
                }
                break;
        }
        return null;
    }
    /// <summary>
    /// Resets the main camera's zoom when a spin starts.
    /// </summary>
    private void ZoomPositions()
    {
        m_oZoom.ResetZoom();
    }
	
    private void OriginalCamerPositions()
    {
        m_gUICam.GetComponent<Camera>().orthographicSize = 1;
        m_gUICam.transform.localPosition = new Vector3(0, 0, 0);
        m_gWheelCam.transform.localPosition = new Vector3(-570.92f, -1242.99f, 1499.679f);
        m_gWheelCam.GetComponent<Camera>().fieldOfView = 51.1665f;
    }

    /// <summary>
    /// These overrides let base-class code read the chip amount, the table-limit flag and the spin
    /// state.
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
