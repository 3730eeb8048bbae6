// The start: boots the game on the stand-in engine and reads typed commands, one a line, from standard input.
using System;

public static class Program
{
	public static void Main(string[] args)
	{
		GameHost host = GameHost.Boot();
		Console.WriteLine("MainMenu loaded; commands: frames N, click/press/release NAME, key KEY, axis NAME V, tilt X Y Z, slide NAME V, gui CAPTION, enter/stay/exit/hit A B, move NAME X Y Z, rpm NAME V, pause, resume, state [NAME], quit");
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			if (line.Trim() == "quit") break;
			string output = host.Do(line);
			if (output.Length > 0) Console.WriteLine(output);
			if (UnityEngine.Application.QuitRequested) { Console.WriteLine("the game quit"); break; }
		}
		host.Quit();
	}
}
