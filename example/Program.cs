using System;

namespace Example
{
	// dotnet run --project example [-- buildIndex]: starts at the splash, or at the given build
	// index, and reads the player's commands from standard input.
	static class Program
	{
		static void Main(string[] args)
		{
			Game.Start(args.Length > 0 ? int.Parse(args[0]) : 0);
			string line;
			while ((line = Console.ReadLine()) != null && Game.Run(line)) { }
		}
	}
}
