// Runs the game's start program as its own process on typed commands, with its save folder and
// settings, and gives back what it printed.
using System;
using System.Diagnostics;
using System.IO;

public sealed class GameRun : IDisposable
{
	public readonly string DataPath = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));

	public GameRun()
	{
		Directory.CreateDirectory(DataPath);
	}

	public string SavePath { get { return Path.Combine(DataPath, "save.xml"); } }

	public string Play(string commands)
	{
		ProcessStartInfo start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "Game.dll"))
		{
			RedirectStandardInput = true,
			RedirectStandardOutput = true,
			UseShellExecute = false,
		};
		start.Environment["PERSISTENT_DATA_PATH"] = DataPath;
		using (Process game = Process.Start(start))
		{
			game.StandardInput.Write(commands.Replace("; ", "\n") + "\n");
			game.StandardInput.Close();
			string output = game.StandardOutput.ReadToEnd();
			game.WaitForExit();
			return output;
		}
	}

	public void Dispose()
	{
		Directory.Delete(DataPath, true);
	}
}
