/*
 * Plays one randomly chosen hit clip and one randomly chosen fall clip, each at most once in the
 * component's life; HitterSound calls them after its fast sound.
 */
using UnityEngine;
using System;

[System.Serializable]
public class HitSound : MonoBehaviour {
	public AudioClip fallSound1;
	public AudioClip fallSound2;
	public AudioClip fallSound3;
	public AudioClip fallSound4;
	public AudioClip hitSound1;
	public AudioClip hitSound2;
	public AudioClip hitSound3;
	public AudioClip hitSound4;
	bool ifPlayedFall;
	bool ifPlayedHit;

	// Use this for initialization
	public virtual void Start () {
	}
	
	// Update is called once per frame
	public virtual void Update () {
	}

	public virtual void PlayHit () {
		if (ifPlayedHit == false) {
			// Range(0, 4) yields 0 to 3, one value for each clip.
			int playSound = UnityEngine.Random.Range (0, 4);

			if (playSound == 0)
				audio.clip = hitSound1;
			if (playSound == 1)
				audio.clip = hitSound2;
			if (playSound == 2)
				audio.clip = hitSound3;
			if (playSound == 3)
				audio.clip = hitSound4;
			// Once this is set, every later call does nothing, so callers may invoke this on every
			// GUI event.
			ifPlayedHit = true;
			audio.Play ();
		}
	}

	public virtual void PlayFall () {
		if (ifPlayedFall == false) {
			int playSound = UnityEngine.Random.Range (0, 4);
			
			if (playSound == 0)
				audio.clip = fallSound1;
			if (playSound == 1)
				audio.clip = fallSound2;
			if (playSound == 2)
				audio.clip = fallSound3;
			if (playSound == 3)
				audio.clip = fallSound4;
			// Follows the same once-only rule as the hit sound.
			ifPlayedFall = true;
			audio.Play ();
		}
	}
}
