using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Repeatedly kicks the rigidbody in a random direction. It clears the velocity, applies a force
/// with each axis drawn from its own min/max pair, then waits a random time between secondsMin and
/// secondsMax.
/// </summary>
public class MoveObjectRandomly : MonoBehaviour
{
    private Vector3 currentPosition;
    public float xForceMin;
    public float xForceMax;
    public float yForceMin;
    public float yForceMax;
    public float zForceMin;
    public float zForceMax;
    public Vector3 forceToAdd;
    public float secondsMin;
    public float secondsMax;

    Rigidbody myRigidbody;
    bool omfActive;
    void Start()
    {
        myRigidbody = gameObject.GetComponent<Rigidbody>();
        omfActive = true;
    }
   void FixedUpdate()
    {
        // omfActive stays false while a coroutine waits, so FixedUpdate never runs two at once.
        if(omfActive)
       {
            StartCoroutine("omf");
       }
    }

    IEnumerator omf()
    {
        omfActive = false;
            forceToAdd = new Vector3(Random.Range(xForceMin, xForceMax), 0, 0);
            forceToAdd += new Vector3(0, Random.Range(yForceMin, yForceMax), 0);
            forceToAdd += new Vector3(0, 0, Random.Range(zForceMin, zForceMax));
        // Clearing the velocity first makes each kick start from rest instead of adding to the
        // last one.
        myRigidbody.velocity = Vector3.zero;
        // AddForce uses ForceMode.Force, so the vector acts for a single physics step and its
        // effect scales with the fixed timestep and mass.
        myRigidbody.AddForce(forceToAdd);
        yield return new WaitForSeconds(Random.Range(secondsMin, secondsMax));
        omfActive = true;
        Debug.Log("omf");
    }
}
