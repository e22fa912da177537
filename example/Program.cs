using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;

/// <summary>
/// The start: loads scene 0 (or the scene given as the first argument) and plays it from the
/// commands read from standard input, one a line, until the input ends or the game quits.
/// </summary>
public static class Program
{
	public static void Main(string[] args)
	{
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Scenes.Register();
		Engine.Load(args.Length > 0 ? int.Parse(args[0]) : 0);
		Engine.Frame();
		Console.WriteLine("scene " + Engine.level + " loaded; commands: " + help);
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null)
			Console.Write(Do(line));
		if (Engine.quit)
			Console.WriteLine("the game quit");
	}

	const string help = "wait S, tap X Y, hold X Y S, key escape, tilt X, state NAME [TAG], event NAME, trigger TAG, stay TAG, collide TAG, show";

	// Plays one command and returns what it prints.
	public static string Do(string line)
	{
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0)
			return "";
		float[] n = w.Skip(1).Select(s => float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out float f) ? f : float.NaN).ToArray();
		bool Numbers(int count) => n.Length >= count && n.Take(count).All(f => !float.IsNaN(f));
		GameObject player = GameObject.FindWithTag("Player");
		switch (w[0])
		{
			case "wait" when Numbers(1):
				for (int i = Frames(n[0]); i > 0 && !Engine.quit; i--)
					Engine.Frame();
				return "";
			case "tap" when Numbers(2):
				Hold(n[0], n[1], 0);
				return "";
			case "hold" when Numbers(3):
				Hold(n[0], n[1], n[2]);
				return "";
			case "key" when w.Length > 1 && w[1] == "escape":
				Input.keyDown = KeyCode.Escape;
				Engine.Frame();
				Input.keyDown = KeyCode.None;
				return "";
			case "tilt" when Numbers(1):
				Input.acceleration = new Vector3(n[0], 0, 0);
				return "";
			case "wait":
			case "tap":
			case "hold":
			case "tilt":
				return w[0] + ": the numbers are missing or wrong\n";
			case "show":
				return Show(player);
		}
		if (w[0] != "state" && w[0] != "event" && w[0] != "trigger" && w[0] != "stay" && w[0] != "collide")
			return "unknown command: " + line + " (commands: " + help + ")\n";
		if (w.Length < 2)
			return w[0] + ": a name is missing\n";
		if (player == null)
			return "there is no player in this scene\n";
		if (w[0] == "state")
		{
			var anim = player.GetComponent<Animator>();
			anim.stateName = "Base Layer." + w[1];
			anim.stateTag = w.Length > 2 ? w[2] : "";
			return "";
		}
		if (w[0] == "event")
		{
			player.SendMessage(w[1]);
			return "";
		}
		GameObject other = GameObject.FindGameObjectsWithTag(w[1]).Where(g => g.GetComponent<Collider>() != null && g != player)
			.OrderBy(g => (g.transform.position - player.transform.position).sqrMagnitude).FirstOrDefault();
		if (other == null)
			return "nothing tagged " + w[1] + " is here\n";
		if (w[0] == "collide")
		{
			Engine.Contact(player, other, "OnCollisionEnter");
			Engine.Contact(player, other, "OnCollisionStay");
		}
		else
			Engine.Contact(player, other, w[0] == "trigger" ? "OnTriggerEnter" : "OnTriggerStay");
		return "";
	}

	static int Frames(float seconds) => Math.Max(1, (int)Math.Round(seconds / Engine.frameTime));

	// A finger put down at a screen point (y from the top), held, then lifted: a touch and a GUI press.
	static void Hold(float x, float y, float seconds)
	{
		int frames = Frames(seconds);
		for (int i = 0; i <= frames && !Engine.quit; i++)
			Finger(x, y, i == 0 ? TouchPhase.Began : i < frames ? TouchPhase.Stationary : TouchPhase.Ended);
	}

	// A finger at a screen point (y from the top) for one frame; without Ended it stays down.
	public static void Finger(float x, float y, TouchPhase phase)
	{
		Input.touches = new[] { new Touch { position = new Vector2(x, Screen.height - y), phase = phase } };
		Engine.Frame();
		Input.touches = new Touch[0];
	}

	static string Show(GameObject player)
	{
		var s = new StringBuilder("scene " + Engine.level + ":\n");
		foreach (string drawn in Engine.drawn)
			s.Append("  " + drawn + "\n");
		// A scene with no GUI and no player (the bike-select backdrops) shows its objects.
		if (player == null && Engine.drawn.Count == 0)
			foreach (GameObject go in Engine.objects.Where(g => g.transform.parent == null))
				s.Append("  " + go.name + " at " + go.transform.position + "\n");
		if (player != null)
		{
			var bc = player.GetComponent<BikeControl>();
			s.Append($"  player: speed {player.GetComponent<Rigidbody>().velocity.magnitude * 3.6f:F0} km/h, position {player.transform.position}, "
				+ $"Cash {PlayerPrefs.GetInt("Cash", 0)}, HighScore {PlayerPrefs.GetFloat("HighScore", 0):F1}, boost {bc.boost_amoutn:F0}, "
				+ $"ammo {bc.biker_.ammo_count}, pause {bc.game_control.pause_}, game over {bc.game_control.gameOver}\n");
		}
		return s.ToString();
	}
}
