using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Threading;

/// <summary>
/// Starts a scene: dotnet run --project host -- DoubleChanceTimer. Runs frames in real time,
/// prints the labels as they change and reads the player's commands (see README.md).
/// </summary>
public static class Program
{
	public static void Main(string[] args)
	{
		Table table = new Table(args.Length > 0 ? args[0] : "DoubleChanceTimer");
		ConcurrentQueue<string> typed = new ConcurrentQueue<string>();
		bool inputClosed = false;
		new Thread(() =>
		{
			string line;
			while ((line = Console.ReadLine()) != null)
				typed.Enqueue(line);
			inputClosed = true;
		}) { IsBackground = true }.Start();

		Stopwatch clock = Stopwatch.StartNew();
		double last = 0, waitUntil = 0;
		bool started = false;
		int loads = 0;
		while (true)
		{
			Thread.Sleep(20);
			double now = clock.Elapsed.TotalSeconds;
			table.Frame((float)(now - last));
			last = now;
			if (table.Loads != loads)
			{
				loads = table.Loads;
				string level = UnityEngine.Application.loadedLevelName;
				Console.WriteLine("-- " + level + (level == "Lobby" ? ", balance " + table.Network.DRealChips : ""));
			}
			foreach (string label in table.ChangedLabels())
				Console.WriteLine(label);
			string command;
			// Commands wait until the first table is on screen.
			started = started || table.Game != null;
			if (!started || now < waitUntil || !typed.TryDequeue(out command))
			{
				if (inputClosed && typed.IsEmpty && now >= waitUntil)
					break;
				continue;
			}
			Console.WriteLine("> " + command);
			string[] w = command.Trim().Split(' ');
			if (w[0] == "quit")
				break;
			double seconds;
			if (w[0] == "wait" && w.Length > 1 && double.TryParse(w[1], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out seconds))
				waitUntil = now + seconds;
			else if (w[0] == "wait" || !table.Command(command))
				Console.WriteLine("not now: " + command);
		}
		table.Close();
	}
}
