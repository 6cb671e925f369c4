using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TargetMechanicsLoop : MonoBehaviour {

    public float TimerDelayAtStart = 3f;
    public float TimerReductionPerHit = 0.1f;
    public float MinimumDelay = 0.2f;

    // Ensures no repeat Targets
    private int OTarg = -1;
    /// <summary>
    /// Index of the current target; OTarg holds the previous one so the same target is not picked
    /// twice in a row.
    /// </summary>
    private int RTarg = -1;

    /// <summary>
    /// RaiseAngle flips a target toward the player by 90 degrees and LowerAngle flips it back; each
    /// flip must be undone by the other.
    /// </summary>
    private float RaiseAngle = 90f;
    private float LowerAngle = -90f;

    // The GameObjects used to Rotate towards the player
    public GameObject[] Targets;
    private bool Complete;
    public bool HitTarget = false;

    // Gets Random Targetting
    // Starts 3ish seconds on the hit then goes down to 0.2f after minimum amount
    // waits the delay and checks if the target was hit

    // Use this for initialization
    void Start()
    {
       for(int i =0; i<Targets.Length;i++)
       {
            // Every target begins turned away, so the first flip toward the player brings it
            // upright.
            Targets[i].transform.Rotate(new Vector3(LowerAngle, 0f, 0f));
       }
        RTarg = Random.Range(0,Targets.Length);
    }

    // Update is called once per frame
    void Update()
    {
        // ensures we regrab the target
        // once the Rotate Function is complete we run the Rotate Function a new target
            if(!Complete)
            {
                HitTarget = false;
                // Complete is set inside Rotate before its first yield, so only one cycle runs at
                // a time. The arguments are unused.
                StartCoroutine(Rotate(new Vector3(-20f, 0f, 0f), RaiseAngle, 0.1f));
            }   
    }
    public IEnumerator RotateTarget()
    {
        yield return null;
    }
        
    private IEnumerator Rotate(Vector3 axis, float angle, float duration = 1.0f)
    {
        // Goes until we find a different value
        RTarg = Random.Range(0, Targets.Length);
        // With a single target there is no other to find, so that one rises again.
        while(OTarg == RTarg && Targets.Length > 1)
        {
                RTarg = Random.Range(0, Targets.Length);
        }

        // Rotates 90 degrees towards us
        Target(RTarg, false);
        Complete = true;

        // waits for the current delay before doing something
        yield return new WaitForSeconds(TimerDelayAtStart);
        // A hit target was already flipped back in TargetHit, so this avoids flipping it twice.
        if (!HitTarget) {
            // checks if there is a hit
            // if false doesn't hit then the target returns back
            Target(RTarg, true);
        }
        Debug.Log("Next");

        // Exits off the process
        Complete = false;
        OTarg = RTarg;
       
    }
    public void TargetHit(bool Hit)
    {
        // This occurs when the Shooting_Mechanics script knows that something got hit
        // within this script it knows what is getting hit and takes it out of the loop
        HitTarget = Hit;
        if (Hit)
        {
            Target(RTarg, true);
        }
    } 

    public void Target(int Trg,bool Lower)
    {
        // Tells the start rotate Function to reset back
        if(Lower)
        {
            Targets[Trg].transform.Rotate(new Vector3(LowerAngle,0f,0f));
            // The delay only shrinks while above the minimum, so it can end just under it: from 3
            // by 0.1 it stops near 0.2.
            if(HitTarget == true && TimerDelayAtStart > MinimumDelay)
            {
                // Every hit lowers the delay by a fixed amount
                TimerDelayAtStart -= TimerReductionPerHit;
            }
        }
        else if(!Lower)
        {
            Targets[Trg].transform.Rotate(new Vector3(RaiseAngle,0f,0f));
            
        }
    }
}
