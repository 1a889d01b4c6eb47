/*
 * Plays a warning (slow) clip once and a wipe (fast) clip once. After the fast clip, each further
 * PlayFastSound call asks the HitSound on theHit for its hit once 3 seconds have passed and its
 * fall after 4 seconds.
 */
using UnityEngine;
using System;

[System.Serializable]
public class HitterSound : MonoBehaviour {
	public GameObject theHit;
	public AudioClip fastSound1;
	public AudioClip fastSound2;
	public AudioClip slowSound1;
	public AudioClip slowSound2;
	bool ifPlayedSlow;
	bool ifPlayedFast;
	float playedFastTimer;

	// Use this for initialization
	public virtual void Start () {
	}
	
	// Update is called once per frame
	public virtual void Update () {
		// The timer starts only after the fast clip has played, so the hit and fall delays count
		// from that moment.
		if (ifPlayedFast == true)
			playedFastTimer=playedFastTimer+Time.deltaTime;
	}

	public virtual void PlaySlowSound () {
		if (ifPlayedSlow == false) {
			int playSound = UnityEngine.Random.Range (0, 2);
			
			if (playSound == 0)
				audio.clip = slowSound1;
			if (playSound == 1)
				audio.clip = slowSound2;
			ifPlayedSlow = true;
			audio.Play ();
		}
	}

	public virtual void PlayFastSound () {
		// theHit must carry a HitSound; it is looked up on every call.
		HitSound hitsoundScript = (HitSound)theHit.GetComponent (typeof(HitSound));
		if (ifPlayedFast == false) {
			int playSound = UnityEngine.Random.Range (0, 2);
			
			if (playSound == 0)
				audio.clip = fastSound1;
			if (playSound == 1)
				audio.clip = fastSound2;
			ifPlayedFast = true;
			audio.Play ();
		}
		else {
			// Both checks run on every call, but HitSound plays each clip only once.
			if(playedFastTimer>3)
				hitsoundScript.PlayHit();
			if(playedFastTimer>4)
				hitsoundScript.PlayFall();
		}
	}
}
