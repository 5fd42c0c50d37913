// The example does the engine's part: it builds the scenes, runs the frames and turns typed
// commands into taps, clicks and keys. See README.md for the commands.
using System;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		Commands.Start();
		while (!Host.QuitRequested)
		{
			if (!Console.IsInputRedirected) Console.Write("> ");
			string line = Console.ReadLine();
			if (line == null) break;
			Commands.Run(line);
		}
	}
}
