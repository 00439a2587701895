using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Does what a scene file does in the editor: creates each level's objects with the names, tags
/// and components the scripts look up, and wires the public fields of the scene's components.
/// </summary>
public static class SceneBuilder
{
	// The classes of one scene: its logic, the components on the logic's object, the ball's
	// manager and the pocket that reads "00".
	public class Parts
	{
		public string Logic;
		public string[] Beside;
		public string Ball;
		public int DoubleZero = -1;
	}

	public static readonly Dictionary<string, Parts> Scenes = new Dictionary<string, Parts>
	{
		{ "DoubleChanceTimer", new Parts { Logic = "DCTimerGameLogic", Beside = new[] { "DCShowResults" } } },
		{ "ERouletteTimer", Wheel("ERGameLogicTimer", "ER{0}Timer", -1) },
		{ "ERouletteMiniTimer", Wheel("ERGameLogicMiniTimer", "ER{0}MiniTimer", -1) },
		{ "SpecialAmRouletteTimer", Wheel("SpAmGameLogicTimer", "SpAm{0}Timer", 37) },
		{ "SpecialAmRouletteMiniTimer", Wheel("SpAmGameLogicMiniTimer", "SpAm{0}MiniTimer", 37) },
		{ "SpecialAmRoulette18Timer", Wheel("SpAm18TimerGameLogic", "SpAm18Timer{0}", 19) },
		{ "SpecialAmRoulette18MiniTimer", Wheel("SpAm18MiniTimerGameLogic", "SpAm18MiniTimer{0}", 19) },
		{ "SpecialRoulette12Timer", Wheel("Roulette12TimerGameLogic", "Roulette12Timer{0}", -1) },
	};

	// A wheel game's parts, named by the pattern of its family, e.g. "ER{0}Timer" -> ERShowResultsTimer.
	private static Parts Wheel(string logic, string names, int doubleZero)
	{
		return new Parts
		{
			Logic = logic,
			Beside = new[] { string.Format(names, "ShowResults"), string.Format(names, "CloseCam") },
			Ball = string.Format(names, "BallSpeedManager"),
			DoubleZero = doubleZero,
		};
	}

	public static string[] Levels()
	{
		List<string> levels = new List<string> { "Login", "Lobby" };
		levels.AddRange(Scenes.Keys);
		return levels.ToArray();
	}

	public static void Build(string level)
	{
		if (!Scenes.ContainsKey(level))
			return;
		GameObject cam = new GameObject("Main Camera");
		cam.tag = "MainCamera";
		cam.AddComponent<Camera>();
		cam.AddComponent<ZoomLatest>();

		new GameObject("pink_circle").AddComponent<Image>();
		new GameObject("HistoryWindow");
		GameObject alertBox = new GameObject("AlertBox");
		GameObject alertMsg = new GameObject("AlertMsg");
		alertMsg.AddComponent<Text>();
		alertMsg.transform.parent = alertBox.transform;
		new GameObject("BetRegion").tag = "BetRegion";
		GameObject background = new GameObject("Background");
		background.tag = "Disable";
		Child(background, "BackgroundCollider").AddComponent<Collider>();

		Parts scene = Scenes[level];
		GameObject game = new GameObject("GameLogic");
		game.AddComponent<AudioSource>();
		List<Component> parts = new List<Component> { game.AddComponent(GameType(scene.Logic)) };
		foreach (string typeName in scene.Beside)
			parts.Add(game.AddComponent(GameType(typeName)));
		if (level == "DoubleChanceTimer")
			DoubleChanceMarkers();
		for (int i = 0; i < parts.Count; i++)
			Wire(parts[i], game, parts, scene);
		ShowResults shown = game.GetComponent<ShowResults>();
		if (shown != null)
			shown.doubleZero = scene.DoubleZero;
		DCTimerGameLogic dc = game.GetComponent<DCTimerGameLogic>();
		if (dc != null)
		{
			dc.m_Cursor1.wheel = dc.m_gOuterWheel;
			dc.m_Cursor1.outerWheel = true;
			dc.m_Cursor2.wheel = dc.m_gInnerWheel;
		}
	}

	public static Type GameType(string typeName)
	{
		return typeof(GameManager).Assembly.GetType(typeName, true);
	}

	// The result markers the DoubleChance scene lights: outer digits, inner digits and the 100 straights.
	private static void DoubleChanceMarkers()
	{
		for (int i = 0; i < 10; i++)
		{
			Marker("Circle" + i, "OuterResult");
			Marker("Inner" + i, "InnerResult");
			for (int j = 0; j < 10; j++)
				Marker("Straight" + i + j, "StraightResult");
		}
	}

	private static void Marker(string name, string tag)
	{
		GameObject go = new GameObject(name);
		go.tag = tag;
		go.AddComponent<Image>();
	}

	private static GameObject Child(GameObject parent, string name)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent.transform;
		return go;
	}

	// Gives each unset public field of a component an object of its own, as the inspector would.
	private static void Wire(Component part, GameObject game, List<Component> parts, Parts scene)
	{
		foreach (FieldInfo f in part.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			if (f.GetValue(part) != null)
				continue;
			Type t = f.FieldType;
			object value = null;
			if (t == typeof(Text))
				value = new GameObject(f.Name).AddComponent<Text>();
			else if (t == typeof(Button))
				value = NewButton(f.Name);
			else if (t == typeof(AudioClip))
				value = new AudioClip();
			else if (t == typeof(GameObject))
				value = NewObject(f.Name);
			else if (t == typeof(Transform))
				value = NewTransform(f.Name, scene, parts);
			else if (t == typeof(Button[]) && f.Name == "betChips")
				value = Chips(part);
			else if (typeof(MonoBehaviour).IsAssignableFrom(t))
			{
				Component onGame = game.GetComponent(t);
				if (onGame == null)
				{
					onGame = new GameObject(f.Name).AddComponent(t);
					parts.Add(onGame);
				}
				value = onGame;
			}
			if (value != null)
				f.SetValue(part, value);
		}
	}

	private static Button NewButton(string name)
	{
		GameObject go = new GameObject(name);
		go.AddComponent<Image>();
		return go.AddComponent<Button>();
	}

	private static GameObject NewObject(string name)
	{
		GameObject go = new GameObject(name);
		go.AddComponent<Image>();
		if (name.Contains("Cam"))
			go.AddComponent<Camera>();
		if (name == "otherScript")
			go.AddComponent<BingoAtlas>();
		return go;
	}

	private static Transform NewTransform(string name, Parts scene, List<Component> parts)
	{
		GameObject go = new GameObject(name);
		if (name == "ChipObj")
		{
			Child(go, "ChipText").AddComponent<Text>();
			Engine.MakePrefab(go);
		}
		else if (name == "ballPosition")
		{
			// The ball sits under the object that carries the game's BallSpeedManager.
			GameObject ball = new GameObject("Ball");
			parts.Add(ball.AddComponent(GameType(scene.Ball)));
			go.transform.parent = ball.transform;
		}
		return go.transform;
	}

	// One chip button for each AddChip method of the game, in the order they are declared.
	private static Button[] Chips(Component game)
	{
		List<Button> chips = new List<Button>();
		foreach (MethodInfo m in game.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
			if (m.Name.StartsWith("AddChip"))
				chips.Add(NewButton("Chip" + m.Name.Substring(7)));
		return chips.ToArray();
	}
}
