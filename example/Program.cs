// The start: runs the game's menu scene and reads commands, one a line, from standard input.
// Progress is kept in the file named by the first argument (basketball.prefs by default).
using System;

static class Program
{
	static void Main(string[] args)
	{
		Host.Start(args.Length > 0 ? args[0] : "basketball.prefs");
		Console.WriteLine(Host.Usage);
		Console.Write(Host.Show());
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			if (Console.IsInputRedirected)
				Console.WriteLine("> " + line);
			if (!Host.Execute(line))
				break;
		}
	}
}
