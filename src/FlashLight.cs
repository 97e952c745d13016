/*
 * Dims the attached Light by LightMult intensity per second.
 */
using UnityEngine;

public class FlashLight : MonoBehaviour {
	public float LightMult=2;
	void Update () {
		if(!GetComponent<Light>()) return;
		
		GetComponent<Light>().intensity-=LightMult*Time.deltaTime;
	}
}
