// Plays the engine's part: builds the scenes, runs frames and hands on typed input.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Program {
	public static void Main(string[] args) {
		Load(args.Length > 0 ? args[0] : "Menu");
		// The first pass runs with an empty line, which matches no command, so the opening screen
		// prints before any input is read. The loop ends at end of input (ReadLine gives null) or
		// once Application.Quit has set Quitted.
		for (string line = ""; line != null && !Application.Quitted; line = Console.ReadLine()) {
			Do(line);
			Console.Write(Screen());
		}
	}

	public static void Load(string scene) {
		// The scene list is emptied and Next reset so that a scene change already carried out is
		// not repeated after this load. A name that matches no branch gives an empty scene.
		GameObject.Scene.Clear();
		Application.loadedLevelName = scene;
		Application.Next = null;
		if (scene == "Menu") {
			for (int i = 0; i < 4; i++) {
				new GameObject("Item" + i).AddComponent<MenuHighLight>().Index = i;
			}
			Coins();
		}
		else if (scene == "Garage") {
			var garage = new GameObject("Garage").AddComponent<GarageControl>();
			for (int i = 1; i <= 3; i++) {
				var car = new GameObject("Car" + i);
				// The GameObject constructor registers every object in the scene, so removing each
				// car here keeps these templates out of Find, Scripts and the screen dump.
				GameObject.Scene.Remove(car);
				garage.Cars.Add(new MSKAGCar { Car = car, Position = new Vector3(i, 0, 2), LocalScale = new Vector3(i, i, i), LocalRotate = new Vector3(0, 30 * i, 0) });
			}
		}
		else if (scene.StartsWith("Bolum")) {
			// The Player tag is how the hit command and the tests find the car through
			// FindWithTag.
			var car = new GameObject("Car") { tag = "Player" };
			car.AddComponent<CarControllerV2>();
			car.AddComponent<CarSettings>();
			new GameObject("GasBar").AddComponent<Slider>();
			new GameObject("Menu").AddComponent<GameMenu>();
			new GameObject("CloseButton");
			new GameObject("PanelCarCrashed");
			new GameObject("TextMenu").AddComponent<Text>();
			Coins();
		}
		// Start runs once for each script on an active object at this moment. The array is taken
		// before any Start runs, so objects created inside Start get no Start.
		Array.ForEach(Scripts(), s => Call(s, "Start"));
	}

	static void Coins() {
		var coins = new GameObject("Coins");
		coins.AddComponent<UISet>().CoinCount = coins.AddComponent<Text>();
	}

	/// <summary>
	/// ToArray takes a snapshot, so scripts that add or remove objects during Start or Update do
	/// not change the list being walked. Disabled components are included, and Frame filters them.
	/// </summary>
	static MonoBehaviour[] Scripts() {
		return GameObject.Scene.Where(g => g.activeSelf).SelectMany(g => g.Components.OfType<MonoBehaviour>()).ToArray();
	}

	/// <summary>
	/// Private and public instance methods are found by name. A missing method is skipped and
	/// reported as false. Arguments are passed as given, so their number and types must fit the
	/// method.
	/// </summary>
	static bool Call(object script, string method, params object[] args) {
		var m = script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		m?.Invoke(script, args);
		return m != null;
	}

	static void Frame() {
		Array.ForEach(Scripts(), s => { if (s.enabled) Call(s, "Update"); });
		// A key counts as down only during the frame that follows its key command. Axis values, by
		// contrast, stay set until changed.
		Input.Down.Clear();
	}

	public static void Do(string line) {
		var a = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		switch (a.FirstOrDefault()) {
			case "frames":
				for (int i = int.Parse(a[1]); i > 0; i--) {
					Frame();
				}
				break;
			case "key":
				Input.Down.Add(Enum.Parse<KeyCode>(a[1]));
				Frame();
				break;
			case "axis":
				Input.Axes[a[1]] = float.Parse(a[2]);
				break;
			case "click":
				Call(GameObject.Find("Item" + a[1]).GetComponent<MenuHighLight>(), "OnMouseDown");
				break;
			case "press":
				// Any stops at the first script that has the method. The remaining words become
				// int arguments, so "press AddGas 40" calls AddGas(40) once.
				Scripts().Any(s => Call(s, a[1], a.Skip(2).Select(n => (object)int.Parse(n)).ToArray()));
				break;
			case "hit":
				// The other object is named and tagged with the given word and is itself added to
				// the scene. Every component of the player gets OnCollisionEnter, and those
				// without it, such as Transform, are skipped.
				var hit = new Collision { gameObject = new GameObject(a[1]) { tag = a[1] } };
				GameObject.FindWithTag("Player").Components.ForEach(s => Call(s, "OnCollisionEnter", hit));
				break;
		}
		// A scene change requested through Application.LoadLevel during the command takes effect
		// only after the whole command, including all its frames, has run.
		if (Application.Next != null) {
			Load(Application.Next);
		}
	}

	public static string Screen() {
		var s = "[" + Application.loadedLevelName + "]\n";
		// Prints one line per active object: name, position, scale and euler angles, then the
		// text, the slider value, or "stopped" for a disabled car. The implicit bool of Object is
		// a null test.
		foreach (var g in GameObject.Scene.Where(g => g.activeSelf)) {
			var t = g.transform;
			var text = g.GetComponent<Text>();
			var slider = g.GetComponent<Slider>();
			var car = g.GetComponent<CarControllerV2>();
			s += g.name + " " + t.position + " " + t.localScale + " " + t.localEulerAngles + (text ? " " + text.text : "")
				+ (slider ? " " + slider.value : "") + (car && !car.enabled ? " stopped" : "") + "\n";
		}
		return s;
	}
}
