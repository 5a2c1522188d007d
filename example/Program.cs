using System;

/// <summary>
/// Starts the game at the Splash scene and plays the commands read from standard input. The first
/// argument is the data folder, by default "data/files" under the current directory.
/// </summary>
public static class Program
{
	public static void Main(string[] args)
	{
		Host.Start(args.Length > 0 ? args[0] : "data/files");
		string line;
		while ((line = Console.ReadLine()) != null)
			Host.Run(line);
	}
}
