/*
 * Reacts to a pointer's collisions. Contact with any object not named exactly "pointer" spawns
 * three copies of one greeting and shows both particles for a second. Parting from "pointer1"
 * fades the song and spawns one goodbye. Text appears at the public textSpawnLocation, rotated
 * like textRotation, and Director is never touched.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PointerCollision : MonoBehaviour
{
    public AudioSource collisionSong;
    public GameObject stillLight;
    public GameObject flickeringLight;
    public GameObject blkCurtain;
    public GameObject[] shadowHands;
    public GameObject[] textHello;
    public GameObject[] textGoodbye;

    public GameObject pointer0particle;
    public GameObject pointer1particle;

    public GameObject textSpawnpoint;
    public Vector3 textSpawnLocation;
    public int switchVar;

    public GameObject textRotation;

    void Start()
    {
        
    }

    IEnumerator TextHello()
    {
        // Random.Range excludes the length, so every entry can be picked, and at least one entry
        // is required.
        int textIndex = Random.Range(0, textHello.Length);

        Instantiate(textHello[textIndex], textSpawnLocation, textRotation.transform.rotation);
        Instantiate(textHello[textIndex], textSpawnLocation, textRotation.transform.rotation);
        Instantiate(textHello[textIndex], textSpawnLocation, textRotation.transform.rotation);

        yield return new WaitForSeconds(0.1f);
    }
    IEnumerator TextGoodbye()
    {
        int textIndex = Random.Range(0, textGoodbye.Length);

        Instantiate(textGoodbye[textIndex], textSpawnLocation, textRotation.transform.rotation);

        yield return new WaitForSeconds(0.1f);
    }
    IEnumerator WompEffect()
    {
        // Both pointer particles show and hide together, whichever pointer this component is on.
        pointer0particle.SetActive(true);
        pointer1particle.SetActive(true);
        yield return new WaitForSeconds(1f);
        pointer0particle.SetActive(false);
        pointer1particle.SetActive(false);
    }
    /// <summary>
    /// Fades the song from full to silent over the second after parting.
    /// </summary>
    IEnumerator FadeSong()
    {
        // Half a second after parting the volume is 0.5, and the loop stops when it reaches 0 at
        // one second.
        float partingTime = Time.time;
        while (collisionSong.volume > 0.0f)
        {
            collisionSong.volume = Mathf.Lerp(1.0f, 0.0f, Time.time - partingTime);
            yield return null;
        }
    }
    void OnCollisionEnter(Collision dataFromCollision)
    {
        // Only the exact name "pointer" is excluded, so pointer0 and pointer1 still trigger
        // greetings.
        if (dataFromCollision.gameObject.name != "pointer")
        {
           StartCoroutine("TextHello");
           StartCoroutine("WompEffect");
        }
    }
    void OnCollisionExit(Collision collisionInfo)
    {
        // Only parting from pointer1 fades the song, and other exits do nothing.
        if(collisionInfo.gameObject.name == "pointer1")
        {
            Debug.Log("pointers lonely");
            StartCoroutine("FadeSong");
            StartCoroutine("TextGoodbye");
        }
    }
}
