/*
 * Plays one of four pass-by clips at random when PlayPassBy is called, but only once at least 1.2
 * seconds have passed since the last play; Update keeps that elapsed time.
 */
using UnityEngine;
using System;

[System.Serializable]
public class BodySound : MonoBehaviour {
	float lastPlay;
	bool canPlay;
	public AudioClip passSound1;
	public AudioClip passSound2;
	public AudioClip passSound3;
	public AudioClip passSound4;

	// Use this for initialization
	public virtual void Start () {
		audio.volume=0.5f;
	}
	
	// Update is called once per frame
	public virtual void Update () {
		lastPlay = lastPlay + Time.deltaTime;
		canPlay = lastPlay > 1.2f;
	}

	public virtual void PlayPassBy () {
		if (canPlay) {
			// The integer Range excludes its upper bound, so this yields 1 to 4.
			int playsound=UnityEngine.Random.Range(1,5);
			if(playsound==1)
				audio.clip = passSound1;
			if(playsound==2)
				audio.clip = passSound2;
			if(playsound==3)
				audio.clip = passSound3;
			if(playsound==4)
				audio.clip = passSound4;
			PlaySound();
		}
	}

	public virtual void PlaySound () {
		audio.Play ();
		// Restarting the gap here makes canPlay false again at the next Update; calling PlaySound
		// directly skips the gap check.
		lastPlay = 0;
	}
}
