using System;

// The start: does Unity's part for the scripts. Loads MainMenu (or the scene named as the first
// argument), then runs the commands read from standard input.
public static class Program {
	public static void Main(string[] args) {
		Commands.start(args.Length > 0 ? args[0] : "MainMenu");
		Commands.run(Console.In);
	}
}
