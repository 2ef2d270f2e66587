using UnityEngine;

/// <summary>
/// Start and Update are empty, so this adds no behaviour.
/// </summary>
public class AlternatingSpin : MonoBehaviour
{
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
