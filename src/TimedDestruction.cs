/*
 * Destroys its own GameObject StayTime seconds after Start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TimedDestruction : MonoBehaviour {

    public float StayTime = 2f;

    // Base Functions
    private void Start()
    {
        StartCoroutine(TimedDestuction());
    }

    public IEnumerator TimedDestuction()
    {
        // Read once during Start, so changing StayTime afterwards does not change the delay.
        yield return new WaitForSeconds(StayTime);
        Destroy(gameObject);
    }
}
