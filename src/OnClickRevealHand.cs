/*
 * Shows shadowHand while the left mouse button is held, only while GameManager's shadowHandVal is
 * 1. The hand starts hidden.
 */
using UnityEngine;

public class OnClickRevealHand : MonoBehaviour
{
    public GameObject shadowHand;
    GameManager gameManager;
 
    void Start()
    {
        gameManager = FindObjectOfType<GameManager>();
        shadowHand.SetActive(false);
    }

    void Update()
    {
        if (Input.GetMouseButtonDown(0) && gameManager.shadowHandVal == 1)
        {
            shadowHand.SetActive(true);
        }

        if (Input.GetMouseButtonUp(0)&& gameManager.shadowHandVal == 1)
        {
            shadowHand.SetActive(false);
        }
        // Hiding every frame at value 0 makes selectEscape close the hand even during a press.
        if(gameManager.shadowHandVal == 0)
        {
            shadowHand.SetActive(false);
        }
    }
}
