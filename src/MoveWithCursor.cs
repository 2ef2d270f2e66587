using UnityEngine;

public class MoveWithCursor : MonoBehaviour
{
    [SerializeField]
    private float screenWidthInUnits = 12.0f;

    [SerializeField]
    private float screenHeightInUnits = 12.0f;

    private Vector3 playerHandPos;

    void Update()
    {
            float x = Input.mousePosition.x;
            float z = Input.mousePosition.y;
            Vector2 p = new Vector2(x, z);
            // Pixel coordinates become world x and z directly, with screen y mapping to world z.
            transform.position = new Vector3(p.x, transform.position.y, p.y);
    }
}
