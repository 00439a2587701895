// The named classes of each scene. GameManager, BaseRotation, BallSpeedManager, ShowResults and
// CloseCam carry what they share.
public abstract class DCGameManager : GameManager {}

/// <summary>
/// SceneBuilder.GameType looks these classes up by their name string with throwOnError set, so
/// renaming one makes building its scene throw.
/// </summary>
public abstract class ERGameManagerTimer : GameManager {}
public abstract class ERGameManagerMiniTimer : GameManager {}
public class ERBaseRotationTimer : BaseRotation {}
public class ERBaseRotationMiniTimer : BaseRotation {}
/// <summary>
/// Added to the "Ball" object that NewTransform makes for a ballPosition field, its name built from
/// the "ER{0}Timer" pattern.
/// </summary>
public class ERBallSpeedManagerTimer : BallSpeedManager {}
public class ERBallSpeedManagerMiniTimer : BallSpeedManager {}
/// <summary>
/// Added beside the game logic; Build gives it doubleZero -1, so no pocket reads "00".
/// </summary>
public class ERShowResultsTimer : ShowResults {}
public class ERShowResultsMiniTimer : ShowResults {}
public class ERCloseCamTimer : CloseCam {}
public class ERCloseCamMiniTimer : CloseCam {}

public abstract class SpAmGameManagerTimer : GameManager {}
public abstract class SpAmGameManagerMiniTimer : GameManager {}
public class SpAmBaseRotationTimer : BaseRotation {}
public class SpAmBaseRotationMiniTimer : BaseRotation {}
public class SpAmBallSpeedManagerTimer : BallSpeedManager {}
public class SpAmBallSpeedManagerMiniTimer : BallSpeedManager {}
/// <summary>
/// Build sets doubleZero to 37 on this one, so ShowResult(37) shows "00".
/// </summary>
public class SpAmShowResultsTimer : ShowResults {}
public class SpAmShowResultsMiniTimer : ShowResults {}
public class SpAmCloseCamTimer : CloseCam {}
public class SpAmCloseCamMiniTimer : CloseCam {}

public abstract class SpAm18TimerGameManager : GameManager {}
public abstract class SpAm18MiniTimerGameManager : GameManager {}
public class SpAm18TimerBaseRotation : BaseRotation {}
public class SpAm18MiniTimerBaseRotation : BaseRotation {}
public class SpAm18TimerBallSpeedManager : BallSpeedManager {}
public class SpAm18MiniTimerBallSpeedManager : BallSpeedManager {}
/// <summary>
/// This family's pattern puts the part name last, "SpAm18Timer{0}"; pocket 19 reads "00".
/// </summary>
public class SpAm18TimerShowResults : ShowResults {}
public class SpAm18MiniTimerShowResults : ShowResults {}
public class SpAm18TimerCloseCam : CloseCam {}
public class SpAm18MiniTimerCloseCam : CloseCam {}

/// <summary>
/// Roulette12 has no mini timer scene, so its family has one class of each part.
/// </summary>
public abstract class Roulette12TimerGameManager : GameManager {}
public class Roulette12TimerBaseRotation : BaseRotation {}
public class Roulette12TimerBallSpeedManager : BallSpeedManager {}
public class Roulette12TimerShowResults : ShowResults {}
public class Roulette12TimerCloseCam : CloseCam {}
