using UnityEngine;

public class KillOnTimeOut : MonoBehaviour
{
    public float lifeSpan;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        lifeSpan -= Time.deltaTime;

        // A zero or negative lifeSpan destroys the object on its first Update.
        if(lifeSpan <= 0)
        {
            Destroy(gameObject);
        }
    }
}
