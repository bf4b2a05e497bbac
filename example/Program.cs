/*
 * Runs the game headless. It starts the score server on a free loopback port and loads the menu.
 * Then it turns each input line into Input and GUI state plus frame steps, until the game quits or
 * input ends, and after each command prints what was drawn and any new errors.
 */
using System;
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using UnityEngine;

// Plays the host's part: loads the scenes, runs the frames and feeds them the input read from
// standard input, one command a line; after each it prints the scene and what the GUI drew.
public static class Program
{
	public static void Main()
	{
		// Binding port 0 makes the system pick an unused port; the listener is stopped at once so
		// the score server can take that port.
		var free = new TcpListener(IPAddress.Loopback, 0);
		free.Start();
		int port = ((IPEndPoint)free.LocalEndpoint).Port;
		free.Stop();
		var server = new ScoreServer(port);
		Scenes.scoreAddress = server.address;
		Player.Reset();
		// The host holds the phone upright.
		Input.deviceOrientation = DeviceOrientation.Portrait;
		Player.LoadScene = Scenes.Load;
		Scenes.Load(0);
		int seen = 0;
		string line;
		while (!Application.quitRequested && (line = Console.ReadLine()) != null)
		{
			string[] word = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (word.Length == 0) continue;
			float Number(int i) => float.Parse(word[i], CultureInfo.InvariantCulture);
			switch (word[0])
			{
				case "wait":
					Player.Step((int)Number(1));
					break;
				case "key":
					var key = Enum.Parse<KeyCode>(word[1]);
					Input.held.Add(key);
					Player.Step();
					Input.held.Remove(key);
					Input.released.Add(key);
					Player.Step();
					break;
				case "click":
					// Input counts y from the bottom of the screen and GUI from the top: click 100
					// 80 at height 480 gives mouse y 400 and GUI y 80.
					Input.mousePosition = new Vector3(Number(1), Screen.height - Number(2), 0);
					GUI.click = new Vector2(Number(1), Number(2));
					Input.held.Add(KeyCode.Mouse0);
					Player.Step();
					Input.held.Remove(KeyCode.Mouse0);
					break;
				case "touch":
					Input.touches.Add(new Touch { position = new Vector2(Number(1), Number(2)), deltaPosition = new Vector2(Number(3), Number(4)), phase = TouchPhase.Moved });
					Player.Step();
					Input.touches.Clear();
					break;
				case "tilt":
					// Tilt and type only set state and step no frame; the value stays in force for
					// the later commands.
					Input.acceleration = new Vector3(0, Number(1), 0);
					break;
				case "type":
					GUI.typed = line.Trim().Substring(4).Trim();
					break;
				default:
					// An unknown command prints the help and skips the scene line.
					Console.WriteLine("commands: wait N, key NAME, click X Y, touch X Y DX DY, tilt Y, type TEXT");
					continue;
			}
			Console.WriteLine("scene " + Application.loadedLevel + ": " + string.Join(" | ", GUI.drawn));
			for (; seen < Player.errors.Count; seen++) Console.WriteLine("error: " + Player.errors[seen]);
		}
		server.Stop();
	}
}
