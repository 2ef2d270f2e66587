/*
 * Switches the menu items and the shared mode values on Director and Stage. Awake finds both and
 * calls selectEscape, so the menu is set up before other scripts run Start. selectSolo,
 * selectContact and selectArena hide items 0, 1, 2 and 4, show item 3, set state and stageState to
 * 1, 2 or 3, and enable the shadow hand. selectEscape reverses all of this and also resets
 * varValue to 0.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{
   public GameObject[] menuItem;
   
    Director director;
    Stage stage;
    public int shadowHandVal;
    void Awake()
    {
        stage = FindObjectOfType<Stage>();
        director = FindObjectOfType<Director>();
        director.state = 0;
        stage.stageState = 0;
        selectEscape();
    }

    public void selectSolo()
    {
        // menuItem must hold at least five entries, since indices 0 to 4 are used.
        menuItem[0].SetActive(false);
        menuItem[1].SetActive(false);
        menuItem[2].SetActive(false);
        menuItem[3].SetActive(true);
        menuItem[4].SetActive(false);
        director.state = 1;
        stage.stageState = 1;
        shadowHandVal = 1;
    }
    public void selectContact()
    {
        menuItem[0].SetActive(false);
        menuItem[1].SetActive(false);
        menuItem[2].SetActive(false);
        menuItem[3].SetActive(true);
        menuItem[4].SetActive(false);
        director.state = 2;
        stage.stageState = 2;
        shadowHandVal = 1;
    }
    public void selectArena()
    {
        menuItem[0].SetActive(false);
        menuItem[1].SetActive(false);
        menuItem[2].SetActive(false);
        menuItem[3].SetActive(true);
        menuItem[4].SetActive(false);
        director.state = 3;
        stage.stageState = 3;
        shadowHandVal = 1;
    }
    public void selectEscape()
    {
        menuItem[0].SetActive(true);
        menuItem[1].SetActive(true);
        menuItem[2].SetActive(true);
        menuItem[3].SetActive(false);
        menuItem[4].SetActive(true);
        director.varValue = 0;
        director.state = 0;
        stage.stageState = 0;
        shadowHandVal = 0;
    }
}
