/*
 * Moves this object vertically against the runner's height, keeping its own x and z. FootSound's
 * stride calls MoveUp and MoveDown, which shift a bob offset at 0.3 units per second within ±0.05,
 * and MoveBack, which eases the offset to 0. A landing sets ifJumpDown, after which jumpDownBuffer
 * dips and recovers the head.
 */
using UnityEngine;
using System;

[System.Serializable]
public class HeadMove : MonoBehaviour {
	public GameObject theRunner;
	float upAndDownOffset;
	float jumpDownBufferTime;
	//已跳下
	[HideInInspector]
	public bool ifJumpDown;

	// Use this for initialization
	public virtual void Start () {
	}
	
	// Update is called once per frame
	public virtual void Update () {
	}

	public virtual void MoveUp () {
		RunnerMove runnerscript = (RunnerMove)theRunner.GetComponent (typeof(RunnerMove));
		
		// At 0.3 per second the offset climbs from 0 to the 0.05 cap in about 0.17 seconds.
		upAndDownOffset = upAndDownOffset + Time.deltaTime * 0.3f;
		if (upAndDownOffset > 0.05f)
			upAndDownOffset = 0.05f;
		transform.position = new Vector3 (transform.position.x, runnerscript.transform.position.y + upAndDownOffset, transform.position.z);
	}

	public virtual void MoveDown () {
		RunnerMove runnerscript = (RunnerMove)theRunner.GetComponent (typeof(RunnerMove));

		upAndDownOffset = upAndDownOffset - Time.deltaTime * 0.3f;
		if (upAndDownOffset < -0.05f)
			upAndDownOffset = -0.05f;
		transform.position = new Vector3 (transform.position.x, runnerscript.transform.position.y + upAndDownOffset, transform.position.z);
	}
	
	/// <summary>
	/// Moves the offset one step toward 0; within one step of 0 it settles at 0.
	/// </summary>
	public virtual void MoveBack () {
		RunnerMove runnerscript = (RunnerMove)theRunner.GetComponent (typeof(RunnerMove));

		// Snapping inside one step keeps the offset from stepping back and forth across 0. Once it
		// is 0, neither branch below runs.
		if (Mathf.Abs (upAndDownOffset) < Time.deltaTime * 0.3f) {
			upAndDownOffset = 0;
			transform.position = new Vector3 (transform.position.x, runnerscript.transform.position.y, transform.position.z);
		}
		if (upAndDownOffset > 0) 
						MoveDown ();
		
		if (upAndDownOffset < 0)
						MoveUp ();
	}

	/// <summary>
	/// While ifJumpDown is set, each call places the head relative to the runner, not cumulatively.
	/// It sits one deltaTime below for the first 0.2 seconds (about 0.016 at 60 frames per second),
	/// then one deltaTime above, and ends after 0.4 seconds.
	/// </summary>
	public virtual void jumpDownBuffer () {
		RunnerMove runnerscript = (RunnerMove)theRunner.GetComponent (typeof(RunnerMove));

		if (ifJumpDown == true) {
			jumpDownBufferTime = jumpDownBufferTime + Time.deltaTime;
			if(jumpDownBufferTime<0.2f)
				transform.position = new Vector3 (transform.position.x, runnerscript.transform.position.y + upAndDownOffset - Time.deltaTime, transform.position.z);
			else
				transform.position = new Vector3 (transform.position.x, runnerscript.transform.position.y + upAndDownOffset + Time.deltaTime, transform.position.z);
			// Clearing the flag and the timer readies the buffer for the next landing.
			if(jumpDownBufferTime>0.4f) {
				ifJumpDown=false;
				jumpDownBufferTime=0;
			}
		}
	}
}
