// The start: loads a level (ROOM unless another is named) and plays it from the commands
// typed on standard input, one a line, printing what the player sees after each.
using System;

public static class Program
{
	public static int Main (string[] args)
	{
		string level = args.Length > 0 ? args [0] : "ROOM";
		if (Array.IndexOf (Host.Levels, level) < 0) {
			Console.Error.WriteLine ("usage: example [ROOM|GARAGE|ENDING]");
			return 1;
		}
		Host.Load (level);
		Console.WriteLine (Host.Status ());
		string line;
		while ((line = Console.ReadLine ()) != null) {
			if (line.Trim () != "") {
				Console.WriteLine (Host.Run (line));
			}
		}
		return 0;
	}
}
