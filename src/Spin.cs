using UnityEngine;

public class Spin : MonoBehaviour
{
    public float _xValue;
    public float _yValue;
    public float _zValue;
    // Update is called once per frame
    void Update()
    {
        // Degrees per frame, not per second, so the speed depends on frame rate.
        transform.Rotate(_xValue, _yValue, _zValue);
    }
}
