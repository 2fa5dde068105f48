/*
 * Shows one car prefab at a time from Cars, chosen by CarIndex, which arrow keys or button calls
 * step through with wraparound. Each step destroys the shown instance and spawns the new one with
 * its configured position, scale and angles.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Serializable so the Cars list can be edited in the Inspector.
/// </summary>
[System.Serializable]
public class MSKAGCar {
	public GameObject Car;

	public Vector3 Position;
	public Vector3 LocalScale;
	public Vector3 LocalRotate;

	public int CurrentGasLevel;
	public int MaxGasLevel = 100;

	private bool CanGo
	{
		get { return CurrentGasLevel > 0; }
	}

}
public class GarageControl: MonoBehaviour {
	
	
	private int Index = 0;
	
	public int CarIndex
	{
		get 
		{
			return Index;
		}
		
		set
		{
			// Out-of-range values wrap: past the last car gives 0 and below 0 gives the last, so
			// with three cars -1 becomes 2.
			if( value >= Cars.Count)
			{
				Index = 0;
			}
			else if(value < 0)
			{
				Index = Cars.Count - 1;
			}
			else
			{
				Index = value;
			}
			
		}
	}
	
	
	public Vector3 CreatePos;
	public Vector3 CreateRot;
	public GameObject SelectedCar;
	
	public List<MSKAGCar> Cars = new List<MSKAGCar> ();
	
	
	
	void Start()
	{
		
		// The prefab's own rotation is replaced below by LocalRotate.
		SelectedCar = Instantiate(Cars[CarIndex].Car, Cars[CarIndex].Position, Cars[CarIndex].Car.transform.rotation) as GameObject;
		
		SelectedCar.transform.localScale = Cars[CarIndex].LocalScale;
		
		SelectedCar.transform.localEulerAngles = Cars[CarIndex].LocalRotate;
	}
	
	void Update()
	{
		if(Input.GetKeyDown(KeyCode.RightArrow))
		{
			RightClicked();
		}
		else if(Input.GetKeyDown(KeyCode.LeftArrow))
		{
			LeftClicked();
		}
	}
	
	
	public void LeftClicked()
	{
		CarIndex--;
		CarCreate();
	}
	
	public void RightClicked()
	{
		
		CarIndex++;
		CarCreate();
	}
	
	
	public void CarCreate()
	{
		if(SelectedCar != null)
		{
			Destroy(SelectedCar);
		}
		
		SelectedCar = Instantiate(Cars[CarIndex].Car, Cars[CarIndex].Position, Cars[CarIndex].Car.transform.rotation) as GameObject;
		
		SelectedCar.transform.localScale = Cars[CarIndex].LocalScale;
		
		SelectedCar.transform.localEulerAngles = Cars[CarIndex].LocalRotate;
		
		
	}
	
	
}
