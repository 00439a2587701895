using UnityEngine;

/// <summary>
/// The pointer over one of the DoubleChance wheels. Once the wheels have spun down (StopRotation),
/// it watches its wheel turn and, when the digit in m_sResult comes under it, tells the game that
/// this wheel shows its result.
/// </summary>
public class DCTimerCursor : MonoBehaviour
{
	public string m_sResult = "";
	public DCTimerGameLogic game;
	public Transform wheel;
	public bool outerWheel;

	void Update()
	{
		if (!game.StopRotation || string.IsNullOrEmpty(m_sResult))
			return;
		if (DigitUnderCursor() != m_sResult)
			return;
		if (outerWheel)
			game.ShowOuterwheelResult = true;
		else
			game.ShowInnerwheelResult = true;
	}

	// Ten digits, 36 degrees each, in the order the wheel turns them under the cursor.
	private string DigitUnderCursor()
	{
		float angle = wheel.localEulerAngles.y % 360f;
		if (angle < 0)
			angle += 360f;
		return "" + (int)(angle / 36f) % 10;
	}
}

/// <summary>The DoubleChance result display; presultsLabel is the text of the last result.</summary>
public class DCShowResults : MonoBehaviour
{
	public string presultsLabel = "";
}
