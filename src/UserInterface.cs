/*
 * Static accessors over PlayerPrefs, so Money and Level persist between sessions; unset keys read
 * as 0 and 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class UserInterface : MonoBehaviour {


	public static int Money 
	{
		get { return PlayerPrefs.GetInt("Money",0); }
		set { PlayerPrefs.SetInt("Money",value); } 
	}
	
	public static int MoneyBallPrice
	{
		get {return 5;}
	}
	
	
	public static int Level 
	{
		get { return PlayerPrefs.GetInt("Level",1); }
		set { PlayerPrefs.SetInt("Level",value); } 
	}
}
