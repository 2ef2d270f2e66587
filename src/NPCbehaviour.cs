/*
 * Drives a pointer that eases each frame toward a target chosen by its own name and the stage
 * state. Contact with an object named pointer0, pointer1 or player sets director.varValue to 1,
 * spawns greeting text and shows the particle. Leaving contact sets varValue to 0 for those names,
 * fades the song and spawns a goodbye. director.varValue is shared with PlayerController and
 * GameManager, so whichever writes last decides the look Director shows.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class NPCbehaviour : MonoBehaviour
{
    Director director;
    Stage stage;
    public AudioSource collisionSong;
    public GameObject[] pointer;
    public GameObject player;
    public GameObject[] textHello;
    public GameObject[] textGoodbye;

    public GameObject pointerparticle;
    public float moveTowardsSpeed;

    Rigidbody pointerRigidBody;
    Vector3 textSpawnLocation;
    Vector3 targetToFollow;
    Vector3 myPos;
    Vector3 myRespawnPos;

    public GameObject textRotation;
    int thisPointerVal;

    void Start()
    {
        pointerRigidBody = GetComponent<Rigidbody>();
        director = FindObjectOfType<Director>();
        stage = FindObjectOfType<Stage>();

        // thisPointerVal defaults to 0, so any object not named "pointer1" behaves as pointer0.
        if(gameObject.name == "pointer0")
        {
            thisPointerVal = 0;
        }
        if (gameObject.name == "pointer1")
        {
            thisPointerVal = 1;
        }
        // The spawn position is kept for the killzone respawn in OnCollisionEnter.
        myRespawnPos = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y, gameObject.transform.position.z);
    }

    void Update()
    {
        // pointer0 chases the player in stage 2 and pointer[0] in stage 3. In other stages
        // targetToFollow keeps its last value, which starts as Vector3.zero.
        if(thisPointerVal == 0 && stage.stageState == 2)
        {
            targetToFollow = new Vector3(player.transform.position.x, player.transform.position.y, player.transform.position.z);
        }
        if (thisPointerVal == 0 && stage.stageState == 3 )
        {
            targetToFollow = new Vector3(pointer[0].transform.position.x, pointer[0].transform.position.y, pointer[0].transform.position.z);
        }
            // pointer1 follows pointer[0] in every stage.
            if (thisPointerVal == 1)
        {
            targetToFollow = new Vector3(pointer[0].transform.position.x, pointer[0].transform.position.y, pointer[0].transform.position.z);
        }

        myPos = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y, gameObject.transform.position.z);
        // Each frame it covers moveTowardsSpeed * deltaTime of the gap, so speed 3 at 60 fps moves
        // 5 percent of the remaining distance.
        gameObject.transform.position = Vector3.Lerp(myPos, targetToFollow, moveTowardsSpeed * Time.deltaTime);
            
            Debug.Log("pointer " + thisPointerVal.ToString());
    }

    IEnumerator TextHello()
    {
        textSpawnLocation = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y,gameObject.transform.position.z);

        // The int Random.Range excludes the array length, so every entry can be picked, and the
        // array needs at least one entry.
        int textIndex = Random.Range(0, textHello.Length);

        // Three copies of the same prefab appear at the same point, rotated like textRotation.
        Instantiate(textHello[textIndex], textSpawnLocation, textRotation.transform.rotation);
        Instantiate(textHello[textIndex], textSpawnLocation, textRotation.transform.rotation);
        Instantiate(textHello[textIndex], textSpawnLocation, textRotation.transform.rotation);

        yield return new WaitForSeconds(0.1f);
    }
    IEnumerator TextGoodbye()
    {
        textSpawnLocation = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y, gameObject.transform.position.z);

        int textIndex = Random.Range(0, textGoodbye.Length);

        Instantiate(textGoodbye[textIndex], textSpawnLocation, textRotation.transform.rotation);

        yield return new WaitForSeconds(0.1f);
    }
    IEnumerator WompEffect()
    {
        // The particle shows for one second. Overlapping contacts start separate coroutines, so an
        // earlier one can hide it while a later one is still running.
        pointerparticle.SetActive(true);
        yield return new WaitForSeconds(1);
        pointerparticle.SetActive(false);
    }
    /// <summary>
    /// Fades the song from full to silent over the second after parting.
    /// </summary>
    IEnumerator FadeSong()
    {
        // The volume restarts at 1 and falls linearly. A quarter second after parting it is 0.75,
        // and the loop ends when it reaches 0 at one second.
        float partingTime = Time.time;
        while (collisionSong.volume > 0.0f)
        {
            collisionSong.volume = Mathf.Lerp(1.0f, 0.0f, Time.time - partingTime);
            yield return null;
        }
    }

    /// <summary>
    /// Names match exactly. Each named partner sets contact, spawns greetings and shows the
    /// particle for a second.
    /// </summary>
    void OnCollisionEnter(Collision dataFromCollision)
    {
        // Names are compared separately, so each match starts its own text and particle
        // coroutines.
        if (dataFromCollision.gameObject.name == "pointer0")
        {
            director.varValue = 1;
            StartCoroutine("TextHello");
            StartCoroutine("WompEffect");
        }
        if (dataFromCollision.gameObject.name == "pointer1")
        {
            director.varValue = 1;
            StartCoroutine("TextHello");
            StartCoroutine("WompEffect");
        }
        if (dataFromCollision.gameObject.name == "player")
        {
            director.varValue = 1;
            StartCoroutine("TextHello");
            StartCoroutine("WompEffect");
        }
        if (dataFromCollision.gameObject.name == "killzone")
        {
           // The killzone is matched by object name rather than tag, and the respawn also clears
           // velocity.
           gameObject.transform.position = myRespawnPos;
            pointerRigidBody.velocity = Vector3.zero;
        }
    }
    void OnCollisionExit(Collision collisionInfo)
    {

        // Only these three names reset varValue, and other partners leave it as it was.
        if (collisionInfo.gameObject.name == "pointer0")
        {
            director.varValue = 0;
        }
        else if (collisionInfo.gameObject.name == "pointer1")
        {
            director.varValue = 0;
        }
        else if (collisionInfo.gameObject.name == "player")
        {
            director.varValue = 0;
        }

        // Every exit, whatever the partner, fades volume and says goodbye.
        StartCoroutine("FadeSong");
        // The goodbye text spawns at this object's position at the moment of parting.
        StartCoroutine("TextGoodbye");
    }
}
