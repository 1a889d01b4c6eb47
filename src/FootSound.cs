/*
 * Plays footstep and jump sounds and drives the stride bob. Each PlayStep call may play a step
 * clip timed to the runner's speed, makes NoseSound breathe, and moves the head and runner through
 * the two halves of the stride. PlaySound sets volume and pitch from speed and restarts the
 * 0.34-second gap that canPlay enforces.
 */
using UnityEngine;
using System;

[System.Serializable]
public class FootSound : MonoBehaviour {
	float lastPlay;
	bool canPlay;
	float lastPlayStep;
	int lastChoose;
	bool isLeft;
	public AudioClip stepSound1;
	public AudioClip stepSound2;
	public AudioClip stepSound3;
	public AudioClip stepSound4;
	public AudioClip stepSound5;
	public AudioClip stepSound6;
	public AudioClip stepSound7;
	public AudioClip stepSound8;
	public GameObject theRunner;
	public GameObject theNose;
	public GameObject theEye;
	
	// Update is called once per frame
	public virtual void Update () {
		lastPlay = lastPlay + Time.deltaTime;
		// canPlay is refreshed only here, so every sound method sees the value from the latest
		// Update.
		canPlay = lastPlay > 0.34f;
	}

	public virtual void PlayStep () {
		RunnerMove runnerscript = (RunnerMove)theRunner.GetComponent (typeof(RunnerMove));
		NoseSound noseScript = (NoseSound)theNose.GetComponent (typeof(NoseSound));
		HeadMove headScript = (HeadMove)theEye.GetComponent (typeof(HeadMove));

		// The step interval is 3 / speed seconds; for example, speed 2 gives one step every 1.5
		// seconds. The speed > 0 test guards the division.
		if (runnerscript.getSpeed () > 0 
		    && Time.time - lastPlayStep > 3.0f / runnerscript.getSpeed () 
		    && canPlay) {
			lastPlayStep=Time.time;
			int playsound=UnityEngine.Random.Range(0,4);
			// This avoids repeating the previous clip by moving to the next one: if the last was 2
			// and 2 comes up, 3 plays. lastChoose starts at 0, so a first roll of 0 becomes 1.
			if(playsound==lastChoose)
				playsound=(playsound+1)%4;
			lastChoose=playsound;

			if(playsound==0)
				audio.clip = stepSound1;
			if(playsound==1)
				audio.clip = stepSound2;
			if(playsound==2)
				audio.clip = stepSound3;
			if(playsound==3)
				audio.clip = stepSound4;
			PlaySound();
			noseScript.PlayBreath();
			// Alternates the side of the sideways sway with each step.
			isLeft=!isLeft;
		}

		// The first half of the interval (1.5 / speed) lifts the head and sways, and the second
		// half lowers the head and moves forward. At speed 2 each half lasts 0.75 seconds.
		if (runnerscript.getSpeed () > 0.5
		    && Time.time - lastPlayStep < 1.5f / runnerscript.getSpeed ()) {
			headScript.MoveUp();
			runnerscript.MoveBack();
			if(isLeft)
				runnerscript.MoveLeft();
			else
				runnerscript.MoveRight();
		}

		if (runnerscript.getSpeed () > 0.5
		    && Time.time - lastPlayStep > 1.5f / runnerscript.getSpeed ()) {
			headScript.MoveDown();
			runnerscript.MoveForward();
		}

		// Below 0.5 the bob eases back to rest instead.
		if (runnerscript.getSpeed () < 0.5) {
			headScript.MoveBack();
		}
	}

	public virtual void PlayJumpUp () {
		if (canPlay) {
			// Range(4, 6) yields 4 or 5, choosing the fifth or sixth clip.
			int playsound=UnityEngine.Random.Range(4,6);
			if(playsound==4)
				audio.clip = stepSound5;
			if(playsound==5)
				audio.clip = stepSound6;
			PlaySound();
		}
	}

	/// <summary>
	/// The landing sound ignores canPlay and always plays.
	/// </summary>
	public virtual void PlayJumpDown () {
		HeadMove headScript = (HeadMove)theEye.GetComponent (typeof(HeadMove));
		
		int playsound=UnityEngine.Random.Range(6,8);
		if(playsound==6)
			audio.clip = stepSound7;
		if(playsound==7)
			audio.clip = stepSound8;
		PlaySound();

		// This starts HeadMove's landing dip.
		headScript.ifJumpDown = true;
		// Set after PlaySound zeroed the gap, so the next sound waits 0.8 + 0.34 = 1.14 seconds.
		lastPlay = -0.8f;
	}

	public virtual void PlaySound () {
		RunnerMove runnerscript = (RunnerMove)theRunner.GetComponent (typeof(RunnerMove));

		// Each speed unit above initialSpeed lowers the volume and raises the pitch by 0.03. For
		// example, 10 units above gives volume 0.5 and pitch 1.1; the floor of 0.1 and the cap of
		// 1.5 are both reached about 23.3 units above.
		audio.volume = 0.8f - 0.03f * (runnerscript.getSpeed () - runnerscript.initialSpeed);
		if (audio.volume < 0.1f)
						audio.volume = 0.1f;

		audio.pitch = 0.8f + 0.03f * (runnerscript.getSpeed () - runnerscript.initialSpeed);
		if (audio.pitch > 1.5f)
						audio.pitch = 1.5f;
		
		audio.Play ();
		lastPlay = 0;
	}
}
