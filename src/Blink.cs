/*
 * Runs two independent blink loops, one on this object's Animator and one on otherObject's. Each
 * coroutine sets its flag first, so Update starts only one loop per animator at a time and starts
 * another once the flag is cleared. The shared startingTimer makes the first pass wait one extra
 * second before it drops to zero.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

public class Blink : MonoBehaviour
{
    Animator myAnim;
    Animator theirAnim;
    public bool isBlinkingMe;
    public bool isBlinkingThem;
    public GameObject otherObject;

    int startingTimer;

    void Start()
    {
        isBlinkingMe = false;
        isBlinkingThem = false;
        myAnim = GetComponent<Animator>();
        theirAnim = otherObject.GetComponent<Animator>();
        startingTimer = 1;
    }

    void Update()
    {  
       if(!isBlinkingMe)
       {
            StartCoroutine("blinkingAnimationMe");
       }
        if (!isBlinkingThem)
        {
            StartCoroutine("blinkingAnimationThem");
        }
    }

    IEnumerator blinkingAnimationMe()
            {
                isBlinkingMe = true;
                yield return new WaitForSeconds(startingTimer);
                    startingTimer = 0;
                // The int overload of Random.Range excludes its maximum, so the pause is 1 to 11
                // whole seconds.
                yield return new WaitForSeconds(Random.Range(1, 12));
                myAnim.SetTrigger("blink");
                yield return new WaitForSeconds(0.5f);
                // The trigger is cleared after half a second so that a blink left unconsumed does
                // not fire later.
                myAnim.ResetTrigger("blink");
                isBlinkingMe = false;
            }

    IEnumerator blinkingAnimationThem()
    {
        isBlinkingThem = true;
        yield return new WaitForSeconds(startingTimer);
        startingTimer = 0; 
        yield return new WaitForSeconds(Random.Range(1,12));
        theirAnim.SetTrigger("blink");
        yield return new WaitForSeconds(0.5f);
        theirAnim.ResetTrigger("blink");
        isBlinkingThem = false;
    }
}
