/*
 * Each frame, moves the object toward the cursor's world point at _speed units per second, keeping
 * its own height. Both x and z are clamped to ±14, and a copy of _point is spawned at that spot.
 */
using UnityEngine;


public class MouseControl : MonoBehaviour
{
    public float _speed;

    bool _move;
    public GameObject _point;

    
    void Update()
    {
       
        var point = Camera.main.ScreenToWorldPoint(Input.mousePosition);

        point.x = Mathf.Clamp(point.x, -14f, 14f);
        point.z = Mathf.Clamp(point.z, -14f, 14f);
        point.y = transform.position.y;
        Instantiate(_point,point, Quaternion.identity);


    transform.position = Vector3.MoveTowards(transform.position, point, _speed * Time.deltaTime);
    }
}
