// The start: does the engine's part. It lays out the scenes (Scenes.cs), loads MainMenu as the built game does,
// and plays it from the commands typed on standard input until the input ends or the game quits.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// Quit ends the whole process with exit code 0, so an Exit button also stops the command loop
// below.
Application.quitting += () => Environment.Exit(0);
// MainMenu is loaded before the first command is read, since every command acts on the objects of
// the loaded scene.
Play.Start();
string command;
// ReadLine gives null once standard input ends, which ends the loop; each line is one command.
while ((command = Console.ReadLine()) != null)
{
	Play.Run(command);
}

public static class Play
{
	public static void Start()
	{
		// With the invariant culture, "0.3" parses and numbers print with a dot on any machine
		// locale, both in commands read here and in the show output.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		// LoadScene builds a scene by running the layout stored under its name, so every name
		// passed to LoadScene must be registered here.
		SceneManager.layouts["MainMenu"] = Scenes.MainMenu;
		SceneManager.layouts["City"] = Scenes.City;
		SceneManager.LoadScene("MainMenu");
	}

	public static void Run(string command)
	{
		// RemoveEmptyEntries lets repeated spaces pass; a blank line gives no words and does
		// nothing.
		string[] words = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
		{
			return;
		}
		// A wait whose seconds do not parse drops to the unknown-command message; the words after
		// the seconds are the inputs, e.g. "wait 1 Vertical=1 Fire1".
		if (words[0] == "wait" && words.Length > 1 && float.TryParse(words[1], out float seconds))
		{
			Wait(seconds, words.Skip(2));
		}
		else if (words[0] == "click" && words.Length > 2)
		{
			// Only active objects are found; with no fourth word ElementAtOrDefault gives null, so
			// SendMessage looks for a method with no parameters, and words after the fourth are
			// ignored.
			GameObject target = GameObject.Find(words[1]);
			if (target)
			{
				target.SendMessage(words[2], words.ElementAtOrDefault(3));
			}
			else
			{
				Console.WriteLine($"there is no active object {words[1]}");
			}
		}
		else if (command.Trim() == "show")
		{
			Show();
		}
		else
		{
			Console.WriteLine($"unknown command: {command} (wait SECONDS [INPUT...], click OBJECT METHOD [VALUE], show)");
		}
	}

	// Juega SECONDS de cuadros con las entradas pulsadas; una tecla o boton solo esta "down" en el primero
	static void Wait(float seconds, IEnumerable<string> inputs)
	{
		foreach (string input in inputs)
		{
			string[] axis = input.Split('=');
			if (axis.Length == 2 && float.TryParse(axis[1], out float value))
			{
				// A command word cannot hold a space, so underscores take its place: "Mouse_X=1"
				// sets the axis "Mouse X" to 1.
				Input.axes[axis[0].Replace('_', ' ')] = value;
			}
			else if (input == "Fire1" || Enum.IsDefined(typeof(KeyCode), input))
			{
				Input.held.Add(input);
			}
			else
			{
				Console.WriteLine($"there is no input {input}");
			}
		}
		// The frame count is the seconds over the 0.02 s step, rounded: 0.36 gives 18 frames and 1
		// gives 50.
		for (int frame = 0; frame < Math.Round(seconds / Time.fixedDeltaTime); frame++)
		{
			// A fresh down set each frame makes GetKeyDown and GetButtonDown true only in the
			// first frame, while GetButton stays true for all of them.
			Input.down = frame == 0 ? new(Input.held) : new();
			SceneManager.Frame();
		}
		// Clearing afterwards means the next command starts with nothing pressed and every axis at
		// zero.
		Input.held.Clear();
		Input.down.Clear();
		Input.axes.Clear();
	}

	static void Show()
	{
		// LevelManager is only laid out in City, so its state is read only there.
		string state = SceneManager.current == "City" ? $", state {LevelManager.levelManager.stateGame}" : "";
		Console.WriteLine($"scene {SceneManager.current}{state}, timeScale {Time.timeScale}, cursor {Cursor.lockState}{(Cursor.visible ? " visible" : "")}");
		foreach (GameObject g in SceneManager.activeObjects)
		{
			if (g.GetComponent<Text>() is Text text)
			{
				Console.WriteLine($"{g.name}: {text.text}");
			}
			if (g.GetComponent<Image>() is Image image)
			{
				Console.WriteLine($"{g.name}: {image.sprite?.name ?? "no sprite"}, fill {image.fillAmount:0.##}");
			}
			if (g.GetComponent<RectTransform>() is RectTransform bar)
			{
				Console.WriteLine($"{g.name}: {bar.sizeDelta.x:0.#} x {bar.sizeDelta.y:0.#}");
			}
			if (g.GetComponent<Animator>() is Animator animator)
			{
				Console.WriteLine($"{g.name}: {string.Join(", ", animator.bools.Select(b => $"{b.Key} {b.Value}"))}");
			}
			// Instantiated copies carry names ending in "(Clone)"; with Player and Camera they get
			// position, facing, the first mesh material and the rigidbody velocity.
			if (g.name is "Player" or "Camera" || g.name.EndsWith("(Clone)"))
			{
				string material = g.GetComponentInChildren<MeshRenderer>() is MeshRenderer mesh ? ", material " + mesh.material.name : "";
				string velocity = g.GetComponent<Rigidbody>() is Rigidbody body ? ", velocity " + body.velocity : "";
				Console.WriteLine($"{g.name} at {g.transform.position} facing {g.transform.forward}{material}{velocity}");
			}
		}
	}
}
