/*
 * Moves the object across x and y toward otherObject at speed units per second without
 * overshooting.
 */
using UnityEngine;

public class MoveTowards : MonoBehaviour
{
    public GameObject otherObject;
    public float speed;
    private Vector2 currentPosition;
    private Vector2 targetPosition;

    void Update()
    { 
           currentPosition = new Vector2(gameObject.transform.position.x, gameObject.transform.position.y);
            targetPosition = new Vector2(otherObject.transform.position.x, otherObject.transform.position.y); //move towards player
            // Assigning a Vector2 to position sets z to 0 every frame.
            gameObject.transform.position = Vector2.MoveTowards(currentPosition, targetPosition, speed * Time.deltaTime);
        
    }
}
