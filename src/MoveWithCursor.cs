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
            float x = Input.mousePosition.x / Screen.width * screenWidthInUnits;
            float z = Input.mousePosition.y / Screen.height * screenHeightInUnits;
            // Pixels are scaled to the screen's size in units, with screen y mapping to world z.
            transform.position = new Vector3(x, transform.position.y, z);
    }
}
