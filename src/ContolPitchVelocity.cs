using UnityEngine;

public class ContolPitchVelocity : MonoBehaviour
{
    public AudioSource _rollNoise;
    Rigidbody _myRigidBody;

    void Start()
    {
        _myRigidBody = GetComponent<Rigidbody>();
    }

    // Update is called once per frame
    void Update()
    {
        MoveSound();
    }

    void MoveSound()
    {
        // The pitch equals the speed in units per second, so a velocity of (3, 4, 0) gives pitch 5
        // and rest gives 0.
        _rollNoise.pitch = _myRigidBody.velocity.magnitude;
    }
}
