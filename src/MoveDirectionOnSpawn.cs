/*
 * Picks one direction at spawn and moves the object along it at 2 units per second.
 */
using UnityEngine;

public class MoveDirectionOnSpawn : MonoBehaviour
{
    int directionValue;
    float textMovementSpeed;
    void Start()
    {
        // The int Random.Range excludes 5, so the value is 0 to 4: forward, right, back, left or
        // up.
        directionValue = Random.Range(0,5);
        textMovementSpeed = 2f;
    }

   
    void Update()
    {
        if (directionValue == 0)
        {
            // Translate defaults to Space.Self, so each direction is relative to the object's own
            // rotation.
            gameObject.transform.Translate(Vector3.forward * Time.deltaTime * textMovementSpeed);
        }
        if (directionValue == 1)
        {
            gameObject.transform.Translate(Vector3.right * Time.deltaTime * textMovementSpeed);
        }
        if (directionValue == 2)
        {
            gameObject.transform.Translate(Vector3.back * Time.deltaTime * textMovementSpeed);
        }
        if (directionValue == 3)
        {
            gameObject.transform.Translate(Vector3.left * Time.deltaTime * textMovementSpeed);
        }
        if (directionValue == 4)
        {
            gameObject.transform.Translate(Vector3.up * Time.deltaTime * textMovementSpeed);
        }
        if (directionValue == 6)
        {
            gameObject.transform.Translate(Vector3.down * Time.deltaTime * textMovementSpeed);
        }
    }
}
