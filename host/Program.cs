// Runs the game as Unity would: loads the saved PlayerPrefs, starts the "Init" scene, then takes a
// player's commands from standard input, one a line, and saves PlayerPrefs when input ends.
using System;
using System.IO;
using UnityEngine;

public static class Program
{
	const string PrefsFile = "PlayerPrefs.txt";

	public static void Main()
	{
		if (File.Exists(PrefsFile))
		{
			foreach (string line in File.ReadAllLines(PrefsFile))
			{
				string[] pair = line.Split('=');
				PlayerPrefs.SetInt(pair[0], int.Parse(pair[1]));
			}
		}
		Host.Start();
		string command;
		while ((command = Console.ReadLine()) != null)
		{
			Host.Execute(command);
		}
		using (StreamWriter writer = new StreamWriter(PrefsFile))
		{
			foreach (var pair in PlayerPrefs.values)
			{
				writer.WriteLine(pair.Key + "=" + pair.Value);
			}
		}
	}
}
