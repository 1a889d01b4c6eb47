/*
 * Tracks elapsed time, peak speed, running time and listening time each frame, and raises the
 * state flags that EventReminder turns into messages.
 */
using UnityEngine;
using System;

[System.Serializable]
public class NaturePower : MonoBehaviour {
	public GameObject theRunner;
	public GameObject theBirdsSinging;
	float maxSpeed;
	float timer;
	float listeningTimer;
	float runningTimer;
	float warningTime;

	//是否被清除
	[HideInInspector]
	public bool ifWipe;
	//小摆设玩法
	[HideInInspector]
	public bool isFree;
	[HideInInspector]
	public bool isVeryFree;
	//是否有警告
	[HideInInspector]
	public bool ifWarning;
	//与龙眼树林的关系
	[HideInInspector]
	public bool isFar;
	[HideInInspector]
	public bool isVeryFar;
	//是否是清晨
	[HideInInspector]
	public bool isMorning;
	
	public virtual void Start () {
	}

	public virtual void Update ()
	{
		RunnerMove runnerscript = (RunnerMove)theRunner.GetComponent (typeof(RunnerMove));
		AudioSource birdsScript = (AudioSource)theBirdsSinging.GetComponent (typeof(AudioSource));
		timer=timer+Time.deltaTime;
		// maxSpeed only ever grows, so a single burst of speed counts for the rest of the session.
		maxSpeed = Mathf.Max(maxSpeed, runnerscript.getSpeed ());

		// Running above 1.51 zeroes listeningTimer, so listening time has to be continuous.
		if (runnerscript.getSpeed () > 1.51f) {
			listeningTimer=0;
			runningTimer=runningTimer+Time.deltaTime;
		}
		else {
			// Listening counts only while the bird source is louder than 0.5.
			if(birdsScript.volume>0.5)
			   listeningTimer=listeningTimer+Time.deltaTime;
			runningTimer=0;
		}
		//如果一定时间内未满足速度且没听够或未满足听够但未及时停下……就会被清除
		if (isFar == false && isVeryFar == false && isFree == false) {
			// After 30 seconds, a peak speed that never reached 2 together with listening under
			// 20% of elapsed time leads to a wipe. For example, at 40 seconds the player needs at
			// least 8 seconds of listening.
			if(timer > 30 && maxSpeed < 2 && listeningTimer < 0.2f * timer){
				ifWipe=true;
				ifWarning=false;
				}
			// The required peak speed follows a curve that is about 3 at 45 seconds and about 5.5
			// at 100 seconds. Time spent in this state builds warningTime, and a wipe follows once
			// it exceeds 20% of elapsed time.
			if(timer > 45 && maxSpeed < (timer/34.6f - 1.3f) * (timer/34.6f - 1.3f) + 3 && listeningTimer < 0.2f * timer){
				if(warningTime > 0.2f * timer){
					ifWipe=true;
					ifWarning=false;
				}else
					ifWarning=true;
				warningTime=warningTime+Time.deltaTime;
			}
		}

		//听够了就变为Free或VeryFree
		if (ifWipe == false && isFar == false && isVeryFar == false) {
			// 60 seconds of continuous listening makes the player free, and 180 seconds very free.
			// These flags are never cleared in this class.
			if (listeningTimer > 180)
				isVeryFree = true;
			else if (listeningTimer > 60)
				isFree = true;
		}
		//可以被龙眼树接触变为Far和VeryFar
		if (ifWipe == false && isFree == false) {
			// An unwrapped distance over 600 beats the 240-second time test, which otherwise gives
			// Far.
			if (((MapCycling)this.GetComponent (typeof(MapCycling))).GetDistance () > 600)
				isVeryFar = true;
			else if (timer > 240)
				isFar = true;
		}

		//早晨到了，做梦结束了
		if (timer > 1500)
			isMorning = true;
	}
}
