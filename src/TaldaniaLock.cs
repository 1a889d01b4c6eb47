/*
 * Runs a splash screen with a fade. Alpha rises from 0 by 0.5 per second for the first 2 seconds,
 * holds until 4 seconds, then falls at the same rate. After 6 seconds the GameStarter scene loads.
 * The first key press opens a fixed web address.
 */
using UnityEngine;
using System;

[System.Serializable]
public class TaldaniaLock : MonoBehaviour {
	float timer;
	bool haveOpen;

	// Use this for initialization
	public virtual void Start () {
		Color now = guiTexture.color;
		now.a = 0;
		guiTexture.color = now;
	}
	
	// Update is called once per frame
	public virtual void Update () {
		timer += Time.deltaTime;

		// Alpha is not clamped here; 2 seconds at 0.5 per second brings it to about 1.
		if (timer < 2) {
			float temp = guiTexture.color.a + Time.deltaTime / 2;
			Color now = guiTexture.color;
			now.a = temp;
			guiTexture.color = now;
		}

		if (timer > 4) {
			float temp = guiTexture.color.a - Time.deltaTime / 2;
			Color now = guiTexture.color;
			now.a = temp;
			guiTexture.color = now;
		}

		if (timer > 6) {
			Application.LoadLevel("GameStarter");
		}

		if (Input.anyKey && !haveOpen) {
			Application.OpenURL("http://taldania.example");
			// Latching this flag makes the address open only once, even while the key is held
			// down.
			haveOpen = true;
		}
	}
}
