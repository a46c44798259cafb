// The start: runs the game's frames at about 30 a second and applies typed commands between them.
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Threading;

public static class Program
{
	static readonly string Help = "commands: click <path> | drag <path> > <path> | type <path> <text> | key <KeyCode, e.g. Escape (Back)> | clipboard <text> | frames N | list | find <text> | quit";

	public static int Main(string[] args)
	{
		TextReader input = args.Length > 0 ? File.OpenText(args[0]) : Console.In;
		BlockingCollection<string> lines = new BlockingCollection<string>();
		// ReadLine blocks, so reading runs on its own thread and the frame loop only polls the
		// queue.
		Thread reader = new Thread(() =>
		{
			string line;
			while ((line = input.ReadLine()) != null) lines.Add(line);
			// End of input queues quit, so a script file stops the program after its last command.
			lines.Add("quit");
		});
		reader.IsBackground = true;
		reader.Start();

		Runner.Boot();
		Stopwatch clock = Stopwatch.StartNew();
		while (true)
		{
			string command;
			// TryTake never waits, so all queued commands run before the next frame.
			while (lines.TryTake(out command))
				if (!Run(command.Trim())) return 0;
			Runner.Frames(1);
			if (UnityEngine.EngineHost.QuitRequested) { Console.WriteLine("bye"); return 0; }
			// Sleeps out the rest of the frame. Example: with Dt 0.033 and 10 ms already spent,
			// wait is 23; a frame that overran gives no sleep.
			int wait = (int)(Runner.Dt * 1000 - clock.ElapsedMilliseconds);
			if (wait > 0) Thread.Sleep(wait);
			clock.Restart();
		}
	}

	// Applies one command; false on quit.
	static bool Run(string command)
	{
		if (command.Length == 0 || command.StartsWith("#")) return true;
		string[] words = command.Split(new[] { ' ' }, 2);
		string rest = words.Length > 1 ? words[1].Trim() : "";
		try
		{
			switch (words[0])
			{
				case "quit":
					Console.WriteLine("bye");
					return false;
				case "click":
					Runner.Click(rest);
					break;
				case "drag":
					// Without " > " in the line, IndexOf is -1, Substring throws, and the catch
					// prints the error.
					Runner.Drag(rest.Substring(0, rest.IndexOf(" > ")), rest.Substring(rest.IndexOf(" > ") + 3));
					break;
				case "type":
					// The path may hold spaces: it is the longest start of the line that names an object
					// (the whole line: an empty text).
					int cut = Runner.Find(rest) != null ? rest.Length : rest.LastIndexOf(' ');
					// Example: in "a b c" only "a b" names an object. Cut starts at 3, Find("a b")
					// succeeds, so Type gets "a b" and "c".
					for (int i = cut; i > 0 && i < rest.Length; i = rest.LastIndexOf(' ', i - 1))
						if (Runner.Find(rest.Substring(0, i)) != null) { cut = i; break; }
					Runner.Type(rest.Substring(0, cut), cut < rest.Length ? rest.Substring(cut + 1) : "");
					break;
				case "key":
					UnityEngine.Input.Press((UnityEngine.KeyCode)Enum.Parse(typeof(UnityEngine.KeyCode), rest));
					break;
				case "clipboard":
					UnityEngine.AndroidJavaObject.Clipboard = rest;
					break;
				case "frames":
					Runner.Frames(int.Parse(rest), true);
					foreach (string line in Runner.Changed()) Console.WriteLine(line);
					break;
				case "list":
					foreach (string line in Runner.List()) Console.WriteLine(line);
					break;
				case "find":
					foreach (string line in Runner.List(rest)) Console.WriteLine(line);
					break;
				default:
					Console.WriteLine(Help);
					break;
			}
		}
		catch (Exception e)
		{
			// Any failing command, such as a bad number or key name, is reported and the loop
			// continues.
			Console.WriteLine("error: " + e.Message);
		}
		return true;
	}
}
