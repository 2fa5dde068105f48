/*
 * Copies the saved Money value into the CoinCount text every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class UISet : MonoBehaviour {
	private GameObject Player;
	public Text CoinCount;
	// Use this for initialization


	void Start () 
	{
		Player = GameObject.FindWithTag ("Player");
	}
	

	void Update () 
	{
		CoinCount.text = UserInterface.Money.ToString ();
	}
}
