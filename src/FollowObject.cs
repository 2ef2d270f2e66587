/*
 * Eases this object toward the target's x and y while pinning z at -10. Each frame it moves speed
 * * deltaTime of the remaining gap, so speed 5 at 60 fps closes about 8 percent per frame.
 */
using UnityEngine;

public class FollowObject : MonoBehaviour
{
    public GameObject followingThis;
    private Vector3 currentPosition;
    private Vector3 targetPosition;
    public float speed;

    void Update()
    {
        currentPosition = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y, gameObject.transform.position.z);
        targetPosition = new Vector3(followingThis.transform.position.x, followingThis.transform.position.y, -10f);
        gameObject.transform.position = Vector3.Lerp(currentPosition, targetPosition, speed * Time.deltaTime);
    }
}
