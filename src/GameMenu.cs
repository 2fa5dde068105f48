/*
 * Shows one panel for both pause and crash: Pause toggles it along with its close button, Show
 * opens it without one, and each keeps the player's car scripts in step.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameMenu : MonoBehaviour {
	private GameObject Panel;
	private GameObject Close;

	void Start() {
		// Both objects must be found before they are hidden, since Find only sees active objects.
		Close = GameObject.Find ("CloseButton");
		Close.SetActive (false);
		Panel = GameObject.Find ("PanelCarCrashed");
		Panel.SetActive (false);
	}

	public void ExitTheMenu() {
		Panel.SetActive (false);
		GameObject.FindWithTag("Player").GetComponent<CarSettings>().enabled = true;
	}

	public void Pause() {
		if(!Panel.activeSelf) {
			Close.SetActive (true);
			Panel.SetActive (true);
			GameObject.Find ("TextMenu").GetComponent<Text>().text = "PAUSE";
			GameObject.FindWithTag("Player").GetComponent<CarControllerV2>().enabled = false;
		}
		else {
			Close.SetActive (false);
			Panel.SetActive (false);
		}
		// Fuel drain stops while the panel is open and resumes when Pause hides it.
		GameObject.FindWithTag("Player").GetComponent<CarSettings>().enabled = !Panel.activeSelf;
	}
	
	public void Show() {
		Close.SetActive (false);
		Panel.SetActive (true);
		GameObject.Find ("TextMenu").GetComponent<Text>().text = "CAR CRASHED";
		GameObject.FindWithTag("Player").GetComponent<CarControllerV2>().enabled = false;
	}

	public void ReturnTheMenu() {
		Application.LoadLevel ("Menu");
	}
	
	public void Retry() {
		Application.LoadLevel (Application.loadedLevelName);
	}

	

	
}
