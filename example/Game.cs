/*
 * Drives the game from text commands. Start switches to the invariant culture, registers the
 * scenes, clears the held flag and starts the player at a build index. Run then parses one line,
 * turns pointer commands into Input flags set around Player.Frame calls, and writes errors to the
 * console without stopping. The pointer is kept as a screen point between commands, so "move"
 * starts from wherever the last aim left it.
 */
using System;
using System.Globalization;
using System.Linq;
using Anima2D;
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
	// Unity's part for the scripts: starts a build index and runs the player's commands, one a line,
	// with points in world units of the current camera.
	public static class Game
	{
		/// <summary>
		/// A move is split into this many frames: from 0 to 1, the pointer passes 0.1, 0.2 and so
		/// on up to 1.0.
		/// </summary>
		const int DragFrames = 10;
		/// <summary>
		/// Shared by Aim, move and Frame, and kept from one command to the next.
		/// </summary>
		static Vector3 pointer;

		public static void Start(int buildIndex)
		{
			// This lets TryParse read "1.5" and lets ToString("0.##") write "." whatever the
			// system locale is.
			CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
			Scenes.Register();
			Input.held = false;
			Player.Start(buildIndex);
		}

		// False once the game has quit.
		public static bool Run(string line)
		{
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0) return true;
			// Everything after the command word, with any inner spaces kept; it serves as the
			// object path for click and show, and as the key name.
			string rest = line.Trim().Substring(words[0].Length).Trim();
			switch (words[0])
			{
				case "tap":
					if (!Aim(words)) break;
					// A tap takes two frames, the press and then the release.
					Frame(press: true);
					Frame(release: true);
					break;
				case "down":
					if (Aim(words)) Frame(press: true);
					break;
				case "move":
					Vector3 from = pointer;
					if (!Aim(words)) break;
					Vector3 to = pointer;
					// The drag stops early if the game quits partway through.
					for (int i = 1; i <= DragFrames && !Player.quit; i++)
					{
						pointer = from + (to - from) * ((float)i / DragFrames);
						Frame();
					}
					break;
				case "up":
					Frame(release: true);
					break;
				case "wait":
					if (words.Length != 2 || !float.TryParse(words[1], out float seconds)) { Console.WriteLine("error: wait takes seconds"); break; }
					// The seconds are rounded to whole frames: with a FrameTime of 0.02, "wait 1"
					// runs 50 frames; zero or negative seconds run none.
					for (int i = 0; i < Math.Round(seconds / Player.FrameTime) && !Player.quit; i++) Frame();
					break;
				case "click":
					GameObject target = Find(rest);
					if (target == null) break;
					Button button = target.GetComponent<Button>();
					if (button == null) Console.WriteLine("error: " + rest + " is no button");
					else if (!target.activeInHierarchy) Console.WriteLine("error: " + rest + " is inactive");
					else
					{
						// One frame follows the click so the scene can react to it.
						Player.Guard(button.onClick.Invoke);
						Frame();
					}
					break;
				case "key":
					if (rest != "Escape") { Console.WriteLine("error: no key " + rest); break; }
					// Escape stays down for exactly one frame.
					Input.escape = true;
					Frame();
					Input.escape = false;
					break;
				case "show":
					GameObject shown = Find(rest);
					if (shown != null) Console.WriteLine(Show(rest, shown));
					break;
				default:
					Console.WriteLine("error: no command " + words[0]);
					break;
			}
			return !Player.quit;
		}

		// Takes X Y in world units of the current camera and keeps them as a point on the screen.
		static bool Aim(string[] words)
		{
			// Camera.main is read on each call, so points follow whichever camera the current
			// scene has.
			Camera camera = Camera.main;
			if (words.Length != 3 || !float.TryParse(words[1], out float x) || !float.TryParse(words[2], out float y))
			{
				Console.WriteLine("error: " + words[0] + " takes X Y");
				return false;
			}
			if (camera == null)
			{
				Console.WriteLine("error: no camera");
				return false;
			}
			pointer = camera.WorldToScreenPoint(new Vector3(x, y, 0f));
			return true;
		}

		static void Frame(bool press = false, bool release = false)
		{
			// Held changes only on a press or a release; pressed and released hold for this one
			// frame and are cleared after it.
			if (press) Input.held = true;
			if (release) Input.held = false;
			Input.pressed = press;
			Input.released = release;
			Input.mousePosition = pointer;
			Player.Frame();
			Input.pressed = Input.released = false;
		}

		// Names joined by '/', inactive objects included.
		static GameObject Find(string path)
		{
			string[] names = path.Split('/');
			// The first name is matched among Player.Roots and each later name with
			// Transform.Find, so "Canvas/Next" also finds an inactive button.
			Transform t = Player.Roots.FirstOrDefault(o => o.name == names[0])?.transform;
			for (int i = 1; i < names.Length && t != null; i++) t = t.Find(names[i]);
			if (t == null) Console.WriteLine("error: no object " + path);
			return t?.gameObject;
		}

		static string Show(string path, GameObject o)
		{
			Transform t = o.transform;
			string line = path + ": " + (o.activeInHierarchy ? "active" : "inactive") + " at " + V(t.position) + " scale " + V(t.localScale) + " rotation " + V(t.rotation.eulerAngles);
			Camera camera = o.GetComponent<Camera>();
			if (camera != null) line += " size " + camera.orthographicSize.ToString("0.##");
			SpriteRenderer sprite = o.GetComponent<SpriteRenderer>();
			if (sprite != null) line += " sprite " + sprite.sprite?.name + (sprite.enabled ? "" : " (hidden)") + " colour " + C(sprite.color);
			SpriteMeshInstance mesh = o.GetComponent<SpriteMeshInstance>();
			// Hidden is reported only when a SkinnedMeshRenderer exists and is disabled.
			if (mesh != null) line += " mesh " + mesh.spriteMesh?.name + (o.GetComponent<SkinnedMeshRenderer>()?.enabled == false ? " (hidden)" : "");
			Image image = o.GetComponent<Image>();
			if (image != null) line += " sprite " + image.sprite?.name;
			Text text = o.GetComponent<Text>();
			if (text != null) line += " text \"" + text.text + "\" colour " + C(text.color);
			Animator animator = o.GetComponent<Animator>();
			if (animator != null) line += " animator " + (animator.state ?? "-") + (animator.enabled ? "" : " (off)");
			ParticleSystem particles = o.GetComponent<ParticleSystem>();
			if (particles != null) line += " particles " + (particles.isPlaying ? "playing" : "stopped");
			AudioSource audio = o.GetComponent<AudioSource>();
			if (audio != null)
			{
				line += " audio " + (audio.clip?.name ?? "-") + " " + (audio.isPlaying ? "playing" : "stopped");
				if (audio.OneShots.Any()) line += " one-shots " + string.Join(",", audio.OneShots.Select(c => c.name));
			}
			return line;
		}

		/// <summary>
		/// "0.##" keeps at most two decimals and drops trailing zeros: 1.50 prints as "1.5" and 2
		/// as "2".
		/// </summary>
		static string V(Vector3 v) => "(" + v.x.ToString("0.##") + ", " + v.y.ToString("0.##") + ", " + v.z.ToString("0.##") + ")";

		static string C(Color c) => "(" + c.r.ToString("0.##") + ", " + c.g.ToString("0.##") + ", " + c.b.ToString("0.##") + ", " + c.a.ToString("0.##") + ")";
	}
}
