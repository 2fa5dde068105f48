/*
 * Each Update moves the object by the Horizontal and Vertical axes times Speed.
 */
using UnityEngine;

public class CarControllerV2 : MonoBehaviour {
	public float Speed = .5f;
	
	void Update() {
		transform.position += new Vector3(Input.GetAxis("Horizontal") * Speed, 0, Input.GetAxis("Vertical") * Speed);
	}
}
