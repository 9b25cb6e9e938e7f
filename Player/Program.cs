using System;

/// <summary>
/// The start: builds the app's scene, runs its first frame, then takes one command a line from
/// standard input and after each prints what the screen shows. Logs go to standard error.
/// </summary>
public static class Program
{
	public static void Main(string[] args)
	{
		Player_Host host = new Player_Host();
		Print(host);
		string line;
		while ((line = Console.In.ReadLine()) != null)
		{
			line = line.Trim();
			if (line.Length == 0) continue;
			Console.WriteLine("> " + line);
			if (line == "quit") break;
			string problem = host.Run(line);
			if (problem != null) Console.WriteLine(problem);
			Print(host);
		}
	}

	static void Print(Player_Host host)
	{
		foreach (string shown in host.Describe()) Console.WriteLine(shown);
		Console.Out.Flush();
	}
}
