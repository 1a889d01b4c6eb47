/*
 * Eases the attached audio source's volume each frame toward a target of 1 / (speed + 1), with the
 * speed read from the runner's RunnerMove, and times how long the volume stays above 0.98.
 */
using UnityEngine;
using System;

[System.Serializable]
public class BirdsSound : MonoBehaviour {
	private float listeningTime;
	public GameObject theRunner;

	// Use this for initialization
	public virtual void Start () {
		audio.volume = 0;
	}
	
	// Update is called once per frame
	public virtual void Update () {
		RunnerMove runnerscript = (RunnerMove)theRunner.GetComponent (typeof(RunnerMove));

		// The step is per frame, not per second. At speed 0 the target is 1 and the step is 0.001,
		// so rising from Start's 0 takes about 1000 frames.
		if (audio.volume < 1 / (runnerscript.getSpeed () + 1))
			audio.volume = audio.volume + 0.001f / (runnerscript.getSpeed () + 1);
		else if (audio.volume > 1 / (runnerscript.getSpeed () + 1))
			audio.volume = audio.volume - 0.001f / (runnerscript.getSpeed () + 1);

		if (audio.volume > 0.98f)
						listeningTime = listeningTime + Time.deltaTime;
				else
						listeningTime = 0;
	}
}
