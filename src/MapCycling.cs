/*
 * Keeps the runner inside a 200 by 200 area by wrapping its x and z, while tracking how far it has
 * really travelled.
 */
using System;
using UnityEngine;

[System.Serializable]
public class MapCycling : MonoBehaviour {
	/// <summary>
	/// The object that is teleported and measured.
	/// </summary>
	public GameObject runner;
	/// <summary>
	/// Running total of the x shifts undone by wrapping. Adding it to the current x gives the
	/// unwrapped position; southNorthDistance does the same for z.
	/// </summary>
	float eastWesternDistance;
	float southNorthDistance;
	float theDistance;
	bool isFar;
	
	public virtual void Update () {
		// Wraps by 200 units. For example, x = 101 becomes −99 and eastWesternDistance becomes
		// 200, so the unwrapped x stays 101.
		if (runner.transform.position.x > 100) {
			runner.transform.position = new Vector3(runner.transform.position.x - 200, runner.transform.position.y, runner.transform.position.z);
			eastWesternDistance = eastWesternDistance + 200;
		}else if (runner.transform.position.x < -100) {
			runner.transform.position = new Vector3(runner.transform.position.x + 200, runner.transform.position.y, runner.transform.position.z);
			eastWesternDistance = eastWesternDistance - 200;
		}
		if (runner.transform.position.z > 100) {
			runner.transform.position = new Vector3(runner.transform.position.x, runner.transform.position.y, runner.transform.position.z -200);
			southNorthDistance = southNorthDistance + 200;
		}else if (runner.transform.position.z < -100) {
			runner.transform.position = new Vector3(runner.transform.position.x, runner.transform.position.y, runner.transform.position.z + 200);
			southNorthDistance = southNorthDistance - 200;
		}

		// This is the horizontal distance from the origin in unwrapped coordinates; height is
		// ignored. NaturePower compares it against 600.
		theDistance=Mathf.Abs(Mathf.Sqrt((runner.transform.position.x+eastWesternDistance)*(runner.transform.position.x+eastWesternDistance)
		                                 +(runner.transform.position.z+southNorthDistance)*(runner.transform.position.z+southNorthDistance)));
	}

	/// <summary>
	/// Returns the value computed in the last Update.
	/// </summary>
	public virtual float GetDistance(){
		return theDistance;
	}
}
