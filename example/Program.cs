// The start: builds scene "Menu" with the menu script named on the command line (Menu when none
// is given), then runs one typed command a line until the input ends or the game quits.
using System;
using UnityEngine;

public static class Program
{
	public static void Main(string[] args)
	{
		Scenes.Register(args.Length > 0 && args[0] == "MenuMonster" ? typeof(MenuMonster) : typeof(Menu));
		Host.LoadScene("Menu");
		Host.Frame();
		string line;
		while (!Host.quitCalled && (line = Console.ReadLine()) != null)
		{
			Console.WriteLine("> " + line);
			try
			{
				Commands.Run(line);
			}
			catch (Exception e)
			{
				Console.WriteLine("Error: " + (e.InnerException ?? e).Message);
			}
		}
	}
}
