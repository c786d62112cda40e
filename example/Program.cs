// The start: builds the level as its scene would and plays it from typed commands.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Program {
	static Master master;
	static Tut03Script tut;

	/// <summary>
	/// Lays the level on a 10 by 10 floor, one unit per tile, and fills the static master and tut
	/// that Print reads later. It returns the Master so tests can inspect it.
	/// </summary>
	public static Master Build (bool waypoints = false) {
		GameObject globals = new GameObject("_Globals");
		_Globals g = Add<_Globals>(globals);
		master = g._Master = Add<Master>(globals);
		// The fail screen starts hidden, so it only shows once lvlFail sets it.
		master.failUI.SetActive(false);
		Pathfinder finder = g._pathFinder = Add<Pathfinder>(globals);
		if (waypoints) {
			finder.type = PathfinderType.WaypointBased;
			// Integer division spreads the 100 waypoints one per tile; for example, i = 37 gives
			// (3, 7).
			finder.waypoints = Enumerable.Range(0, 100).Select(i => Place("Waypoint", i / 10, i % 10).transform).ToArray();
		}
		// This builds a wall column at x = 5 and leaves z = 2, 4 and 7 free for the three doors.
		// It uses layer 0, which the Pathfinder's default wallLayers mask of 1 selects.
		foreach (int z in new[] { 0, 1, 3, 5, 6, 8, 9 }) {
			Place("Wall", 5, z, 0, 1);
		}
		Add<SuperDoor>(Place("SuperDoor", 5, 2, 0, 1));
		// Each key shares its icon with its door.
		Add<Lvl3SuperDoor01>(Place("Door01", 5, 4, 0, 1)).KeyUI = Add<Lvl3Key01>(Place("Key01", 2, 8, 2, 1)).keyUI;
		Add<Lvl3SuperDoor02>(Place("Door02", 5, 7, 0, 1)).KeyUI = Add<Lvl3Key02>(Place("Key02", 3, 0, 2, 1)).keyUI;
		master.crew = new[] { Crew("Locksmith", 1, 1), Crew("Spy", 8, 8), Crew("Hacker", 1, 3) };
		Add<LazerGrid>(Place("LazerGrid", 4, 9, 2, 1));
		new GameObject("Plane005").transform.parent = Add<LvlEnd>(Place("LvlEnd", 8, 1, 2, 3)).lift.transform;
		tut = Add<Tut03Script>(Place("Tut03", 6, 5, 2, 3));
		tut.guard = Add<GuardCode>(Place("Guard", 8, 5, 2, 3));
		tut.masterTut = Add<TutScript>(new GameObject("TutScript"));
		// One Toggle is made per crew member, in crew order, and named after that member's tag.
		tut.masterTut.charToggle = master.crew.Select(p => new GameObject(p.tag + "Toggle").AddComponent<Toggle>()).ToArray();
		tut.masterTut.active = new[] { true, false, true };
		return master;
	}

	// An object at x, z; with a size, a box collider too, a trigger on layer 2.
	static GameObject Place (string name, float x, float z, int layer = 0, float size = 0) {
		GameObject o = new GameObject(name);
		o.transform.position = new Vector3(x, 0, z);
		o.layer = layer;
		if (size > 0) {
			Collider box = o.AddComponent<Collider>();
			box.size = new Vector3(size, 1, size);
			box.isTrigger = layer == 2;
		}
		return o;
	}

	static GridPlayer Crew (string name, float x, float z) {
		// Layer 8 with a half-size box is what GuardCode's checks look for.
		GameObject o = Place(name, x, z, 8, 0.5f);
		o.tag = name;
		return Add<GridPlayer>(o);
	}

	// Adds a script and hands it what its scene would: its own collider, and an object for each other engine field.
	static T Add<T> (GameObject o) where T : MonoBehaviour {
		T script = o.AddComponent<T>();
		foreach (FieldInfo f in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance)) {
			Type type = f.FieldType;
			if (typeof(UnityEngine.Object).IsAssignableFrom(type) && !typeof(MonoBehaviour).IsAssignableFrom(type)) {
				f.SetValue(script, type == typeof(Collider) ? o.GetComponent<Collider>()
					: type == typeof(GameObject) ? new GameObject(f.Name) : new GameObject(f.Name).AddComponent(type));
			}
		}
		return script;
	}

	public static void Main (string[] args) {
		Build(args.Contains("waypoints"));
		// The first frame runs every Start, including the Pathfinder's, after all the walls are in
		// place.
		Engine.Step();
		Print();
		string line;
		while ((line = Console.ReadLine()) != null) {
			string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			float x = 0, z = 0;
			// Only an active object with that exact name is found.
			GameObject door = w.Length == 2 && w[0] == "open" ? GameObject.Find(w[1]) : null;
			if (w.Length == 3 && w[0] == "click" && float.TryParse(w[1], out x) && float.TryParse(w[2], out z)) {
				Input.Click(x, z);
				Engine.Step();
			} else if (w.Length == 2 && w[0] == "wait" && float.TryParse(w[1], out x)) {
				// For example, "wait 1" rounds 1 / 0.02 to 50 frames.
				for (int i = 0; i < Math.Round(x / Time.deltaTime); i++) {
					Engine.Step();
				}
			} else if (door) {
				door.SendMessage("SuperDoorOpen");
			} else {
				Console.WriteLine("usage: click X Z | wait S | open NAME");
				// A bad command prints nothing else and skips the state dump.
				continue;
			}
			Print();
		}
	}

	static void Print () {
		Console.WriteLine($"t={Time.time:F2} selected={master.charSelected} keys={master.l3Key01}/{master.l3Key02} captured={master.captured}"
			+ $" gameOver={master.gameOver} fail={master.failUI.activeSelf} scene={UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex} alert={tut.guard.alert}");
		for (int i = 0; i < master.crew.Length; i++) {
			GridPlayer p = master.crew[i];
			Console.WriteLine($"  {p.tag} {p.transform.position}{(p.isWalking ? " walking" : "")} toggle={tut.masterTut.charToggle[i].interactable}");
		}
		Show(tut.box, tut.txtBox);
		Show(tut.lockBox, tut.lockTxt);
		Show(tut.hackBox, tut.hackTxt);
		Show(tut.spyBox, tut.spyTxt);
	}

	static void Show (GameObject box, Text text) {
		if (box.activeSelf) {
			Console.WriteLine($"  {text.gameObject.name}: {text.text}");
		}
	}
}
