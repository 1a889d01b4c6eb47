/*
 * Moves the runner's CharacterController each frame. Below a fixed height it counts as grounded:
 * it reads the input axes into a world-space direction, raises or lowers a speed value, scales the
 * direction by it and plays step or landing sounds. Above that height it keeps the last direction,
 * so momentum carries, and plays a takeoff sound once. Gravity is subtracted every frame before
 * the move. Other components read speed and running state through the getters and nudge the
 * direction through the Move methods. The sound and head components come from the linked objects.
 */
using System;

[Serializable]
public class RunnerMove : UnityEngine.MonoBehaviour
{
    public float initialSpeed;
    private float speed;
    public float jumpSpeed;
    public float gravity;
    public UnityEngine.GameObject runnerFeet;
    public UnityEngine.GameObject runnerBody;
    public UnityEngine.GameObject theEye;
    /// <summary>
    /// Adds up deltaTime in step with theTime; landing times are stored from this one and compared
    /// against theTime.
    /// </summary>
    private float timing;
    private float lastJump;
    private bool ifRunning;
    private bool ifMoveFar;
    private bool isGroundedBefore;
    private UnityEngine.Vector3 moveDirection;
    private bool ifStoping;
    private float theTime;
    private float initialHeight;
    public RunnerMove()
    {
        this.jumpSpeed = 5f;
        this.gravity = 10f;
        this.isGroundedBefore = true;
        this.moveDirection = UnityEngine.Vector3.zero;
        // The grounded test is the y position below this value, not the controller's own grounded
        // state.
        this.initialHeight = 2.09f;
    }
    public virtual void Start()
    {
        // Rotates the runner around the world origin by a random whole-degree angle from 0 to 359,
        // so the start position and facing vary.
        this.transform.RotateAround(UnityEngine.Vector3.zero, UnityEngine.Vector3.up, UnityEngine.Random.Range(0, 360));
    }
    //Update is called once per frame
    public virtual void Update()
    {
        this.timing += UnityEngine.Time.deltaTime;
        UnityEngine.CharacterController characterController = (UnityEngine.CharacterController) this.GetComponent(typeof(UnityEngine.CharacterController));
        FootSound footSound = (FootSound) this.runnerFeet.GetComponent(typeof(FootSound));
        BodySound bodySound = (BodySound) this.runnerBody.GetComponent(typeof(BodySound));
        HeadMove headMove = (HeadMove) this.theEye.GetComponent(typeof(HeadMove));
        this.theTime += UnityEngine.Time.deltaTime;
        if (this.transform.position.y < this.initialHeight)
        {
            // Sideways input is halved relative to forward input.
            this.moveDirection = new UnityEngine.Vector3(UnityEngine.Input.GetAxis("Horizontal")*0.5f, 0, UnityEngine.Input.GetAxis("Vertical"));
            this.ifRunning = UnityEngine.Input.GetAxis("Vertical") > 0;
            // A landing sound needs the runner to have been airborne and at least half a second to
            // have passed since the last landing; otherwise each grounded frame plays a step.
            if (!this.isGroundedBefore && (this.theTime - this.lastJump > 0.5f))
            {
                footSound.PlayJumpDown();
                this.lastJump = this.timing;
            }
            else
            {
                footSound.PlayStep();
            }
            this.isGroundedBefore = true;
            this.moveDirection = this.transform.TransformDirection(this.moveDirection);
            if (this.ifRunning)
            {
                // From rest, speed jumps to 1.5. Below 10 it compounds by dt/30 each frame, about
                // 3.4% a second, which takes roughly 57 s to grow from 1.5 to 10. From 10 up it
                // grows linearly by 1/3 per second.
                if (this.speed < 1.5f)
                {
                    this.speed = 1.5f;
                }
                else
                {
                    if (this.speed < 10)
                    {
                        this.speed *= 1 + UnityEngine.Time.deltaTime/30;
                    }
                    else
                    {
                        this.speed += UnityEngine.Time.deltaTime/3;
                    }
                }
            }
            else
            {
                this.speed -= UnityEngine.Time.deltaTime*2;
            }
            // Backward input stacks on the decay of 2 per second, for 7 per second in total.
            if (UnityEngine.Input.GetAxis("Vertical") < 0)
            {
                this.speed -= UnityEngine.Time.deltaTime*5;
            }
            // The flags come from the previous frame's Move call, so a side hit slows the runner
            // and pushes it back one frame later.
            if ((characterController.collisionFlags & UnityEngine.CollisionFlags.Sides) != 0)
            {
                this.speed *= 0.8f;
                bodySound.PlayPassBy();
                this.HitMoveBack();
            }
            // This floor is applied after every reduction, so speed never ends a grounded frame
            // below initialSpeed.
            if (this.speed < this.initialSpeed)
            {
                this.speed = this.initialSpeed;
            }
            this.moveDirection *= this.speed;
            // The vertical part is cleared each grounded frame, so gravity only accumulates while
            // airborne.
            this.moveDirection.y = 0;
            if (UnityEngine.Input.GetButton("Jump") && (this.theTime - this.lastJump > 0.5f))
            {
                this.moveDirection.y = this.jumpSpeed;
            }
        }
        else
        {
            if (this.isGroundedBefore)
            {
                footSound.PlayJumpUp();
            }
            this.isGroundedBefore = false;
        }
        this.moveDirection.y -= this.gravity*UnityEngine.Time.deltaTime;
        headMove.jumpDownBuffer();
        characterController.Move(this.moveDirection*UnityEngine.Time.deltaTime);
    }
    public virtual bool getIfRunning()
    {
        return this.ifRunning;
    }
    public virtual float getSpeed()
    {
        return this.speed;
    }
    public virtual void MoveLeft()
    {
        // Sideways nudges shrink as speed grows, e.g. 0.1 at speed 2.
        this.moveDirection.x -= 0.2f/this.speed;
    }
    public virtual void MoveRight()
    {
        this.moveDirection.x += 0.2f/this.speed;
    }
    public virtual void MoveForward()
    {
        // Subtracts from z.
        this.moveDirection.z -= 0.1f/this.speed;
    }
    public virtual void MoveBack()
    {
        this.moveDirection.z += 0.1f/this.speed;
    }
    public virtual void HitMoveBack()
    {
        // Adds one unit per second of frame time to z, applied once per frame with side contact.
        this.moveDirection.z += 1*UnityEngine.Time.deltaTime;
    }
}
