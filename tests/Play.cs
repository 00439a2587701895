using System;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One player at one scene, through the host's Table. The stopwatch is held at 0, so the round
/// clock reads timeValue and a test moves it to the second it needs; frames run 20 ms each.
/// </summary>
public class Play : IDisposable
{
	public readonly Table Table;

	public Play(string scene)
	{
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		NetworkManager.st.Reset();
		Table = new Table(scene);
		Table.Server.Random = new System.Random(7);
		Frames(5);
	}

	public GameManager Game
	{
		get { return Table.Game; }
	}

	public void Frames(int n)
	{
		for (int i = 0; i < n; i++)
			Table.Frame(0.02f);
	}

	public void Seconds(float s)
	{
		Frames((int)(s / 0.02f));
	}

	/// <summary>Puts the round clock at that second and runs a frame.</summary>
	public void At(int second)
	{
		Table.Network.timeValue = second;
		Frames(1);
	}

	public void Do(string command)
	{
		Assert.True(Table.Command(command), command);
		Frames(1);
	}

	public string Label(string name)
	{
		return GameObject.Find(name).GetComponent<Text>().text;
	}

	public bool Shown(string name)
	{
		return GameObject.Find(name) != null;
	}

	public T Field<T>(string name)
	{
		object game = Game;
		for (Type t = game.GetType(); t != null; t = t.BaseType)
		{
			FieldInfo f = t.GetField(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
			if (f != null)
				return (T)f.GetValue(game);
		}
		throw new ArgumentException(name);
	}

	public int Sent(string cmd)
	{
		return Table.Server.Received.FindAll(r => r.Cmd == cmd).Count;
	}

	public void Dispose()
	{
		Table.Close();
	}
}
