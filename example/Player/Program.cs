// The stand-in Unity player: loads the first scene, runs frames and takes typed commands from standard
// input, one a line, echoing each. Options: --scene NAME, --editor, --platform NAME.
using System;
using System.Globalization;
using UnityEngine;

namespace Player
{
	public static class Program
	{
		public static int Main(string[] args)
		{
			string scene = Scenes.FirstScene;
			// Options that take a value read the next argument and skip it; an unknown option ends
			// the run with exit code 2 before the clock or scene starts.
			for (int i = 0; i < args.Length; i++)
			{
				switch (args[i])
				{
					case "--scene": scene = args[++i]; break;
					case "--editor": Application.isEditor = true; break;
					case "--gameinfo": Scenes.GameInfoSettings.Add(args[++i]); break;
					case "--platform": Application.platform = (RuntimePlatform)Enum.Parse(typeof(RuntimePlatform), args[++i], true); break;
					default: Console.Error.WriteLine("unknown option " + args[i]); return 2;
				}
			}
			// The clock starts before the first scene frame, so game time that frame uses already
			// counts in the skew.
			GameClock.Start();
			Scenes.Start(scene);

			string line;
			while (!PlayerLoop.QuitRequested && (line = Console.ReadLine()) != null)
			{
				line = line.Trim();
				// Blank and # lines are skipped without an echo or a clock write.
				if (line.Length == 0 || line.StartsWith("#")) continue;
				Console.WriteLine("> " + line);
				if (!Run(line)) Console.WriteLine("? " + line);
				GameClock.Write();
			}
			return 0;
		}

		/// <summary>Runs one command; false when it could not be carried out.</summary>
		public static bool Run(string line)
		{
			// At most three parts, so the last keeps its spaces: "type name hello world" gives
			// "hello world".
			string[] w = line.Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
			switch (w[0])
			{
				// The rest of the line after "click " is taken whole, so "click Menu Button"
				// clicks "Menu Button".
				case "click": return w.Length > 1 && PlayerLoop.Click(line.Substring(6).Trim());
				case "drag": return w.Length > 2 && PlayerLoop.Drag(w[1], w[2]);
				case "type": return w.Length > 2 && PlayerLoop.Type(w[1], w[2]);
				case "enter": return w.Length > 1 && PlayerLoop.Enter(w[1]);
				case "key":
					if (w.Length < 2 || !Enum.TryParse(w[1], true, out KeyCode key)) return false;
					PlayerLoop.Key(key);
					return true;
				case "wait":
					// Invariant culture, so "0.5" parses the same in every locale.
					if (w.Length < 2 || !float.TryParse(w[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float s)) return false;
					PlayerLoop.Run(s);
					return true;
				case "pause": PlayerLoop.Pause(true); return true;
				case "resume": PlayerLoop.Pause(false); return true;
				case "quit": PlayerLoop.Quit(); return true;
				case "show": Console.Write(PlayerLoop.Show()); return true;
				default: return false;
			}
		}
	}
}
