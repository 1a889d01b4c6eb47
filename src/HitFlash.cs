/*
 * Flashes the camera background from black to red and back over 0.2 seconds once Flash is called,
 * and raises the camera's depth to 1 so it draws over lower-depth cameras.
 */
using UnityEngine;
using System;

[System.Serializable]
public class HitFlash : MonoBehaviour {
	float flashTimer;
	bool ifFlash;

	// Use this for initialization
	public virtual void Start () {
		((Camera)GetComponent (typeof(Camera))).backgroundColor = Color.black;
	}

	// Update is called once per frame
	public virtual void Update () {
		// Past 0.2 seconds the flash ends on black. The two branches below ramp the colour up as
		// 10 × t, then down as 2 − 10 × t. For example, both t = 0.05 and t = 0.15 give half red.
		if (ifFlash == true && flashTimer > 0.2f) {
			((Camera)GetComponent (typeof(Camera))).backgroundColor = Color.black;
			ifFlash=false;
		}
		else if (ifFlash == true && flashTimer < 0.1f) {
			((Camera)GetComponent (typeof(Camera))).backgroundColor = Color.Lerp (Color.black, Color.red, 10.0f * flashTimer);
			flashTimer=flashTimer + Time.deltaTime;
		}
		else if (ifFlash == true && flashTimer >= 0.1f) {
			((Camera)GetComponent (typeof(Camera))).backgroundColor = Color.Lerp (Color.black, Color.red, 2.0f - 10.0f * flashTimer);
			flashTimer=flashTimer + Time.deltaTime;
		}
	}

	public virtual void Flash () {
		ifFlash = true;
		((Camera)GetComponent (typeof(Camera))).depth = 1;
	}
}
