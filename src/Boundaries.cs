/*
 * Keeps the object inside a box taken once from the screen's top-right corner in world space.
 * LateUpdate clamps each axis between that corner's coordinate and its negation.
 */
using UnityEngine;

public class Boundaries : MonoBehaviour
{
    Vector3 screenBounds;
    void Start()
    {
        screenBounds = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height, Camera.main.transform.position.z));
    }
    void LateUpdate()
    {
        Vector3 viewPos = transform.position;
        viewPos.x = Mathf.Clamp(viewPos.x, screenBounds.x, screenBounds.x *-1);
        viewPos.y = Mathf.Clamp(viewPos.y, screenBounds.y, screenBounds.y * -1);
        transform.position = viewPos;
    }
}
