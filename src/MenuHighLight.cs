/*
 * Clicking loads Garage when Index is 0 and quits when 3.
 */
using UnityEngine;

public class MenuHighLight : MonoBehaviour {


	public int Index;
	void OnMouseDown()
	{
		if (Index == 0)
		{
			Application.LoadLevel("Garage");
		}

		if (Index == 3)
		{
			Application.Quit();
		}
	}


}
