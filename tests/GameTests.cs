/*
 * Tests the game by feeding text commands to Program.Do and reading the results back from the stub
 * engine's static state. Play clears the axes and loads a scene, and Do then sends further
 * commands. Helpers read the player car, its gas, the current scene name and the crash panel. The
 * scene list, input and application state are shared statics, so each test begins with Play, whose
 * Load clears the scene.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameTests {
	static GameObject Car { get { return GameObject.FindWithTag("Player"); } }
	static float Gas { get { return Car.GetComponent<CarSettings>()._CurrentGasLevel; } }
	static string Scene { get { return Application.loadedLevelName; } }

	static void Play(string scene, params string[] commands) {
		// Axis values are static and are not cleared by Load, so without this a held axis would
		// carry over from an earlier test.
		Input.Axes.Clear();
		Program.Load(scene);
		Do(commands);
	}

	static void Do(params string[] commands) {
		foreach (var c in commands) {
			Program.Do(c);
		}
	}

	/// <summary>
	/// Runs one frame and compares positions with struct equality, so any change in a coordinate
	/// counts as movement.
	/// </summary>
	static bool Moves() {
		var p = Car.transform.position;
		Do("frames 1");
		return !p.Equals(Car.transform.position);
	}

	/// <summary>
	/// Find skips inactive objects, so the two bools report whether the crash panel and the close
	/// button are visible.
	/// </summary>
	static (string, bool, bool) Panel() {
		return (GameObject.Find("TextMenu").GetComponent<Text>().text, GameObject.Find("PanelCarCrashed"), GameObject.Find("CloseButton"));
	}

	[Fact]
	public void MainMenuOpensTheGarageOrQuits() {
		Play("Menu", "click 2");
		Assert.Equal(("Menu", false), (Scene, Application.Quitted));
		Do("click 3", "click 0");
		Assert.Equal(("Garage", true), (Scene, Application.Quitted));
	}

	[Fact]
	public void GarageShowsOneCarAtATimeAndWraps() {
		Play("Garage");
		var cars = GameObject.Find("Garage").GetComponent<GarageControl>().Cars;
		foreach (var (command, i) in new[] { ("", 0), ("key RightArrow", 1), ("press RightClicked", 2), ("key RightArrow", 0), ("press LeftClicked", 2), ("key LeftArrow", 1) }) {
			Do(command);
			// Exactly one object besides the garage may be in the scene, so each switch must
			// remove the car shown before it.
			var t = Assert.Single(GameObject.Scene, g => g.name != "Garage").transform;
			Assert.Equal((cars[i].Position, cars[i].LocalScale, cars[i].LocalRotate), (t.position, t.localScale, t.localEulerAngles));
		}
	}

	[Fact]
	public void CarDrivesEachFrameWhileInputIsHeld() {
		Play("Bolum1", "axis Vertical 1");
		Assert.True(Moves() && Moves());
	}

	[Fact]
	public void FuelDrainsStopsTheCarAndRefills() {
		Play("Bolum1", "axis Vertical 1", "frames 10");
		// Ten frames take the gas from 150 to 149.5, which is 0.05 per frame, and the slider shows
		// gas as a fraction of 150.
		Assert.Equal(149.5, Gas, 3);
		Assert.Equal(Gas / 150, GameObject.Find("GasBar").GetComponent<Slider>().value);
		// At 0.05 per frame, 150 units last 3000 frames, so this run ends with the tank empty.
		Do("frames 3000");
		Assert.Equal(0, Gas);
		Assert.False(Moves());
		Do("press AddGas 40", "frames 1");
		Assert.True(Moves());
		Do("press AddGas 200");
		Assert.Equal(150, Gas);
	}

	[Fact]
	public void WallCrashShowsThePanelAndStopsTheCar() {
		Play("Bolum1", "axis Vertical 1", "hit Duvar");
		Assert.Equal((false, Gas), (Moves(), Gas));
		Assert.Equal(("CAR CRASHED", true, false), Panel());
		Assert.Null(GameObject.Find("GasBar"));
	}

	[Theory]
	[InlineData("Bolum3", 3, "Bolum4", 4)]
	[InlineData("Bolum3", 11, "Bolum4", 11)]
	[InlineData("Bolum11", 11, "Menu", 12)]
	public void FinishLeadsToTheNextLevel(string level, int saved, string next, int savedAfter) {
		// The rows check that the saved level rises to the next one, that a higher saved level is
		// kept, and that finishing Bolum11 returns to the menu and saves 12.
		UserInterface.Level = saved;
		Play(level, "hit Finish");
		Assert.Equal((next, savedAfter), (Scene, UserInterface.Level));
	}

	[Fact]
	public void PauseMenuOpensClosesRetriesAndReturns() {
		Play("Bolum1", "axis Vertical 1", "press Pause");
		Assert.Equal((("PAUSE", true, true), false, 150f), (Panel(), Moves(), Gas));
		Do("press Pause", "frames 1");
		Assert.Equal((("PAUSE", false, false), true), (Panel(), Moves()));
		Play("Bolum1", "press Pause", "press ExitTheMenu", "frames 10");
		Assert.Equal((false, true), (Panel().Item2, Gas < 150));
		Do("press Retry");
		Assert.Equal(("Bolum1", 150f), (Scene, Gas));
		Do("press ReturnTheMenu");
		Assert.Equal("Menu", Scene);
	}

	[Fact]
	public void CoinCounterShowsTheSavedMoney() {
		UserInterface.Money = 42;
		Play("Menu", "frames 1");
		Assert.Equal("42", GameObject.Find("Coins").GetComponent<Text>().text);
	}
}
