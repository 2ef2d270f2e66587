/*
 * Keeps the player's x and z within ±14.5. It sets director.varValue to 1 on any collision start
 * and to 0 on any collision end, whatever object was hit.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour
{  
    Director director;
    Vector3 myPos;
    void Start()
    {
         director = FindObjectOfType<Director>();
    }

    void Update()
    {
        myPos = new Vector3(transform.position.x, transform.position.y, transform.position.z);
        myPos.x = Mathf.Clamp(myPos.x, -14.5f, 14.5f);
        myPos.z  = Mathf.Clamp(myPos.z, -14.5f, 14.5f);
        transform.position = myPos;
    }

    void OnCollisionEnter(Collision dataFromCollision)
    {
        director.varValue = 1;
    }
    void OnCollisionExit(Collision collisionInfo)
    {
        director.varValue = 0;
    }
}
