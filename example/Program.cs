using System;
using System.IO;

// Plays the input script given as the argument, or on standard input.
public static class Program {
	public static void Main(string[] args) {
		Game.Start();
		using (TextReader script = args.Length > 0 ? File.OpenText(args[0]) : Console.In)
			Game.Play(script);
	}
}
