/*
 * Fades a GUITexture's alpha. It starts fully opaque, then rises while Show is latched or falls
 * while Hide is latched, at 0.5 per second, clamped to the range 0 to 1.
 */
using UnityEngine;
using System;

[System.Serializable]
public class Fader : MonoBehaviour {
	float timer;
	bool isShow;
	bool isHide;

	// Use this for initialization
	public virtual void Start () {
		Color now = guiTexture.color;
		now.a = 1;
		guiTexture.color = now;
	}
	
	// Update is called once per frame
	public virtual void Update () {
		timer += Time.deltaTime;

		Debug.Log (guiTexture.color.a);
		
		if (isShow) {
			// Dividing by 2 gives 0.5 alpha per second, so a full fade from 1 to 0 or from 0 to 1
			// takes 2 seconds.
			float temp = guiTexture.color.a + Time.deltaTime / 2;
			if (temp > 1)
				temp = 1;
			Color now = guiTexture.color;
			now.a = temp;
			guiTexture.color = now;
		}
		
		if (isHide) {
			float temp = guiTexture.color.a - Time.deltaTime / 2;
			if (temp < 0)
				temp = 0;
			Color now = guiTexture.color;
			now.a = temp;
			guiTexture.color = now;
		}
	}

	public virtual void OnGUI () {
	}

	/// <summary>
	/// Show and Hide are exclusive latches. Each cancels the other and stays in effect until the
	/// other is called.
	/// </summary>
	public virtual void Show () {
		isShow = true;
		isHide = false;
	}

	public virtual void Hide () {
		isShow = false;
		isHide = true;
	}
}
