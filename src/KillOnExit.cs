/*
 * Records where thisGameObject starts. When this object's trigger meets a collider tagged
 * "killZone", it puts thisGameObject back there.
 */
using UnityEngine;

public class KillOnExit : MonoBehaviour
{
    public GameObject thisGameObject;
    Rigidbody rigidBody;
    Vector3 respawnPosition;

    void Start()
    {
        rigidBody = thisGameObject.GetComponent<Rigidbody>();
        respawnPosition = new Vector3(thisGameObject.transform.position.x, thisGameObject.transform.position.y, thisGameObject.transform.position.z);

    }

    void OnTriggerEnter(Collider other)
    {
       if(other.gameObject.tag == "killZone")
        {
            thisGameObject.transform.position = respawnPosition;
            // Zeroing the velocity stops the object from carrying its old momentum out of the
            // respawn point.
            rigidBody.velocity = Vector3.zero;
            Debug.Log("hit killzone!");
        }
    } 
}
