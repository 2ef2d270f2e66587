/*
 * Spins the object by a fresh random amount on each axis about every 0.02 seconds. isLooping is
 * cleared while a coroutine waits, so Update starts only one at a time.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Flicker : MonoBehaviour
{
    bool isLooping = true;
    Vector3 spinValue;
    void Update()
    {
        if (isLooping)
        {
            StartCoroutine("FlickerRotation");
        }
    }

    IEnumerator FlickerRotation()
    {
        isLooping = !isLooping;
        // The int Random.Range gives 0 to 358 degrees per axis, and Rotate adds this to the
        // current rotation.
        spinValue = new Vector3(Random.Range(0, 359), Random.Range(0, 359), Random.Range(0, 359));
        gameObject.transform.Rotate(spinValue);
        yield return new WaitForSeconds(0.02f);
        isLooping = true; //from default value
    }
}
