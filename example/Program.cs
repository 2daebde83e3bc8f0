using System;
using System.IO;
using UnityEngine;

namespace Example {
	// Starts the game as the player would: the first scene is Logo; then reads commands from standard input.
	// Usage: dotnet run --project example [-- SAVE_FOLDER [SCENE]]   (default: the user's local application data folder;
	// SCENE: the first scene, e.g. MapEditor)
	public static class Program {
		public static int Main(string[] args) {
			string save = args.Length > 0 ? args[0] : Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "RomanCity");
			Host.Start(Path.Combine(AppContext.BaseDirectory, "Data"), save, Environment.TickCount);
			Engine.LoadScene(args.Length > 1 ? args[1] : Scenes.First);
			Engine.Run(0.1f); // two frames: the Logo with no logo files goes on to the menu, which starts
			string line;
			while (!Engine.HasQuit && (line = Console.ReadLine()) != null) {
				string result = Host.Command(line);
				if (result.Length > 0) {
					Console.Write(result);
				}
			}
			Console.WriteLine(Engine.HasQuit ? "the game quit" : "input ended");
			return 0;
		}
	}
}
