using UnityEngine;
using UnityEngine.Audio;

public class AudioController : MonoBehaviour
{
   Director director;
    public AudioSource state0Audio;
    public AudioSource state1Audio;
    // Start is called before the first frame update
    void Start()
    {
        director = FindObjectOfType<Director>();
    }

    // Update is called once per frame
    void Update()
    {
        // Only one source is audible at a time; any varValue other than 0 or 1 leaves both volumes
        // unchanged.
        if(director.varValue == 0)
        {
            state0Audio.volume = 1;
            state1Audio.volume = 0;
        }
        if(director.varValue == 1)
        {
            state0Audio.volume = 0;
            state1Audio.volume = 1;
        }
    }
}
