using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A roulette wheel: StartRotating sets it turning, it slows down and comes to rest, and the
/// final rotation flag tells that it has. SetResult names the pocket that the spin ends on.
/// </summary>
public class BaseRotation : MonoBehaviour
{
	// While set, a turning wheel keeps its speed; a spin clears it so the wheels slow down.
	public static bool m_bkeepRotating;

	public float startSpeed = 360f;
	public float slowDown = 45f;
	public int result = -1;
	private float speed;
	private bool finalRotationFlag;

	public void StartRotating()
	{
		speed = startSpeed;
	}

	public void SetResult(int n)
	{
		result = n;
	}

	public bool getFinalRotationFlag()
	{
		return finalRotationFlag;
	}

	public void setFinalRotationFlag(bool flag)
	{
		finalRotationFlag = flag;
	}

	void Update()
	{
		if (speed <= 0)
			return;
		transform.Rotate(Vector3.up, speed * Time.deltaTime);
		if (!m_bkeepRotating)
			speed -= slowDown * Time.deltaTime;
		if (speed <= 0)
			finalRotationFlag = true;
	}
}

/// <summary>
/// On the ball's parent: OnBallAddVelocity launches the ball, SetPosition names its pocket. When
/// the ball has rolled for rollTime seconds it settles there: the scene's ShowResults shows the
/// number and the game is told, once, that the wheel has stopped.
/// </summary>
public class BallSpeedManager : MonoBehaviour
{
	public float rollTime = 8f;
	private float rolling = -1f;
	private int pocket = -1;

	public void OnBallAddVelocity()
	{
		rolling = rollTime;
		pocket = -1;
	}

	public void SetPosition(int n)
	{
		pocket = n;
	}

	void Update()
	{
		if (rolling < 0)
			return;
		rolling -= Time.deltaTime;
		if (rolling > 0 || pocket < 0)
			return;
		rolling = -1f;
		((ShowResults)FindObjectOfType(typeof(ShowResults))).ShowResult(pocket);
		((GameManager)FindObjectOfType(typeof(GameManager))).CheckIfWheelHasStop();
	}
}

/// <summary>
/// Shows the number the ball settled in until ClearBet. previewsResult is that number as the
/// previous-results strip shows it; the pocket doubleZero, where a wheel has one, reads "00".
/// </summary>
public class ShowResults : MonoBehaviour
{
	public Text resultLabel;
	public int doubleZero = -1;
	public bool isAnim;
	public string previewsResult = "";

	public void ShowResult(int n)
	{
		string number = n == doubleZero ? "00" : "" + n;
		resultLabel.text = number;
		previewsResult = " " + number;
		isAnim = true;
	}

	public void ClearBet()
	{
		resultLabel.text = string.Empty;
		isAnim = false;
	}
}

/// <summary>
/// On the game's object: the close camera follows the ball while m_bGetBallPos is set;
/// SetCamPosition puts the camera back to the table once the wheel has stopped.
/// </summary>
public class CloseCam : MonoBehaviour
{
	public bool m_bGetBallPos;

	public void SetCamPosition()
	{
		m_bGetBallPos = false;
		Camera.main.GetComponent<ZoomLatest>().ResetZoom();
	}
}

/// <summary>Payout multiples of the wheel games' bets, as the rules windows show them.</summary>
public static class WheelGamesPayoutDetails
{
	public static int getStraightBet() { return 35; }
	public static int getSplitBet() { return 17; }
	public static int getStreetBet() { return 11; }
	public static int getCarnorBet() { return 8; }
	public static int getSixBet() { return 5; }
	public static int getDozenBet() { return 2; }
	public static int getEvenoddBet() { return 1; }
	public static int getDoublezeroonerowBet() { return 6; }
}
