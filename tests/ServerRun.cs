// Runs the game server stand-in on a free port of this machine, with its clock set to the given day.
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;

public sealed class ServerRun : IDisposable
{
	public int Port;
	Process server;

	public ServerRun(string clock)
	{
		// A port found free can be taken by another test before the server binds it: then try another.
		do
		{
			TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			Port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			ProcessStartInfo start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "Server.dll") + " " + Port)
			{
				RedirectStandardOutput = true,
				RedirectStandardError = true,
				UseShellExecute = false,
			};
			start.Environment["SERVER_CLOCK"] = clock;
			server = Process.Start(start);
		}
		while (server.StandardOutput.ReadLine() != "server on 127.0.0.1:" + Port);
	}

	public void Dispose()
	{
		server.Kill();
		server.WaitForExit();
	}
}
