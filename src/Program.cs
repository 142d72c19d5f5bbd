using System;
using Host;
using UnityEngine;

/// <summary>
/// Starts the game: registers the scenes, opens the main menu and runs the typed commands (the
/// stand-in for the watch's touch screen) on standard input.
/// </summary>
public static class Program
{
	public static void Main ()
	{
		Scenes.Register ();
		Application.LoadLevel ("mainmenu");
		Commands.Run (Console.In);
	}
}
