/*
 * Drains a fuel level each frame, shows it on the GasBar slider and disables the player's
 * CarControllerV2 at zero. A Duvar hit opens the crash menu and sets fail, which halts all of
 * this; a Finish hit loads the next numbered level.
 */
using UnityEngine;
using UnityEngine.UI;

public class CarSettings : MonoBehaviour {
	public int MaxGasLevel = 150;
	
	public float _CurrentGasLevel;
	public Slider slider;
	public bool fail;
	
	void Start() {
		slider = GameObject.Find ("GasBar").GetComponent<Slider>();
		FullGas();
	}
	
	public void AddGas(int GasLevel) {
		_CurrentGasLevel += GasLevel;
		
		// Clamps at the cap, so adding 30 at 140 of 150 leaves 150.
		if(_CurrentGasLevel >= MaxGasLevel) {
			_CurrentGasLevel = MaxGasLevel;
		}
	}
	
	public void FullGas() {
		_CurrentGasLevel = MaxGasLevel;
	}
	
	void Update() {
		if (!fail) {
			_CurrentGasLevel -= .05f;
			
			if(_CurrentGasLevel < 0) {
				_CurrentGasLevel = 0;
			}
			
			if(_CurrentGasLevel <= 0) {
				GameObject.FindWithTag("Player").GetComponent<CarControllerV2>().enabled = false;
			}
			else if(!GameObject.FindWithTag("Player").GetComponent<CarControllerV2>().enabled) {
				GameObject.FindWithTag("Player").GetComponent<CarControllerV2>().enabled = true;
			}
			
			if(slider) {
				// The slider gets a fraction, so 75 of 150 shows 0.5.
				slider.value = _CurrentGasLevel / MaxGasLevel;
			}
		}
	}
	
	void OnCollisionEnter(Collision c) {
		if (c.gameObject.tag == "Duvar") {
			GameObject.Find ("Menu").GetComponent<GameMenu>().Show();
			slider.gameObject.SetActive(false);
			fail = true;
		}

		if (c.gameObject.tag == "Finish") {
			// Takes the number after the first 'm' in the scene name, so Bolum3 gives 3.
			int i = int.Parse(Application.loadedLevelName.Split('m')[1]);
			if (i >= UserInterface.Level) {
				UserInterface.Level ++;
			}
			if (i < 11) {
				i ++;
				Application.LoadLevel("Bolum" + i);
			}
			else {
				Application.LoadLevel("Menu");
			}

		}
	}
}
