/*
 * Plays breathing sounds that alternate between an inhale set and an exhale set of three clips
 * each, one clip per PlayBreath call. The clip index is never the same as on the previous call.
 * Volume and pitch rise with how far the runner's current speed, read from the RunnerMove
 * component on theRunner, exceeds its initial speed. The inhale/exhale flag is the only state
 * carried between calls besides the last index.
 */
using System;

[Serializable]
public class NoseSound : UnityEngine.MonoBehaviour
{
    public UnityEngine.GameObject theRunner;
    public UnityEngine.GameObject runnerFeet;
    public UnityEngine.AudioClip breathInspiratory1;
    public UnityEngine.AudioClip breathInspiratory2;
    public UnityEngine.AudioClip breathInspiratory3;
    public UnityEngine.AudioClip breathExpiratory1;
    public UnityEngine.AudioClip breathExpiratory2;
    public UnityEngine.AudioClip breathExpiratory3;
    private bool isInspiratory;
    /// <summary>
    /// Index of the previous clip; it starts at 0, so a first draw of 0 becomes 1.
    /// </summary>
    private int lastChoose;
    public NoseSound()
    {
        this.isInspiratory = true;
    }
    public virtual void Start()
    {
    }
    //Update is called once per frame
    public virtual void Update()
    {
    }
    public virtual void PlayBreath()
    {
        RunnerMove runnerMove = (RunnerMove) this.theRunner.GetComponent(typeof(RunnerMove));
        int playsound = UnityEngine.Random.Range(0, 3);
        // A repeat is shifted to the next index with wraparound, e.g. last 2, draw 2, play 0.
        if (playsound == this.lastChoose)
        {
            playsound = (playsound + 1) % 3;
        }
        this.lastChoose = playsound;
        if (this.isInspiratory)
        {
            if (playsound == 0)
            {
                this.audio.clip = this.breathInspiratory1;
            }
            if (playsound == 1)
            {
                this.audio.clip = this.breathInspiratory2;
            }
            if (playsound == 2)
            {
                this.audio.clip = this.breathInspiratory3;
            }
        }
        else
        {
            if (playsound == 0)
            {
                this.audio.clip = this.breathExpiratory1;
            }
            if (playsound == 1)
            {
                this.audio.clip = this.breathExpiratory2;
            }
            if (playsound == 2)
            {
                this.audio.clip = this.breathExpiratory3;
            }
        }
        // Volume starts at -0.2 when speed equals the initial speed and gains 0.04 per unit above
        // it, so it reaches the cap of 1 at 30 units over.
        this.audio.volume = -0.2f + 0.04f*(runnerMove.getSpeed() - runnerMove.initialSpeed);
        if (this.audio.volume > 1)
        {
            this.audio.volume = 1;
        }
        // Pitch is 0.6 at the initial speed and hits the cap of 1 at 10 units over, e.g. 5 over
        // gives 0.8.
        this.audio.pitch = 0.6f + 0.04f*(runnerMove.getSpeed() - runnerMove.initialSpeed);
        if (this.audio.pitch > 1)
        {
            this.audio.pitch = 1;
        }
        // The flag flips after the clip is chosen, so the next call draws from the other set.
        this.isInspiratory = !this.isInspiratory;
        this.audio.Play();
    }
}
