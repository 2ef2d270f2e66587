/*
 * Caches the attached SpriteRenderer's sprite at start, and Update does nothing.
 */
using UnityEngine;

public class FadeInSprite : MonoBehaviour
{
    Sprite thisSprite;
    void Start()
    {
        thisSprite = gameObject.GetComponent<SpriteRenderer>().sprite;
    }
    void Update()
    {
        
    }
}
