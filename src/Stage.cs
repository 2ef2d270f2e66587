/*
 * Each frame, reads stageState and shows or hides the menu cursor and pointer objects to match it.
 * State 0 shows the menu cursor and hides both NPC pointers; states 1 to 3 hide the cursor and
 * show the player pointer plus zero, one or two NPC pointers. Other values change nothing. Because
 * the setup reruns every frame, a matching object toggled elsewhere is reset on the next Update
 * while the state holds. OnButtonRemovePlayer hides shadowHand, then the player pointer.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Stage : MonoBehaviour
{
    public GameObject playerPointer; //プレイヤーの矢印
    public GameObject NPC0pointer; //NPC0の矢印
    public GameObject NPC1pointer; //NPC1の矢印

    public GameObject shadowHand;

    public int stageState; //ステージの状態
    public GameObject[] point; //チュートリアルの矢印
    bool stage0;
    bool stage1;
    bool stage2;
    bool stage3;
    bool stage0SettingUp;
    bool stage1SettingUp;
    bool stage2SettingUp;
    bool stage3SettingUp;
    public GameObject menuCursor; //メニューカーソル

    void Start()
    {
        menuCursor.SetActive(true);
        playerPointer.SetActive(false);
        NPC0pointer.SetActive(false);
        NPC1pointer.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        if(stageState == 0){
            stage0_Setup();
        }

        if(stageState == 1){
            stage1_Setup();
        }

        if(stageState == 2){
            stage2_Setup();
        }

        if(stageState == 3){
            stage3_Setup();
        }
 
    }

    /// <summary>
    /// Leaves playerPointer as it is, so a pointer hidden by removePlayer stays hidden in state 0.
    /// </summary>
    void stage0_Setup(){
        menuCursor.SetActive(true);
        NPC0pointer.SetActive(false);
        NPC1pointer.SetActive(false);
        // Runs every frame while the state holds, so it logs once per frame.
        Debug.Log("stateState = "+stageState);
    }

    public void OnButtonRemovePlayer(){
        // The coroutine is looked up by its name string, so renaming removePlayer breaks this at
        // run time, not at compile time.
        StartCoroutine("removePlayer");
    }

    IEnumerator removePlayer(){
        shadowHand.SetActive(false);
        yield return new WaitForSeconds(0.02f);
        playerPointer.SetActive(false);
    }


    void stage1_Setup(){
        menuCursor.SetActive(false);
        playerPointer.SetActive(true);
        NPC0pointer.SetActive(false);
        NPC1pointer.SetActive(false);
        Debug.Log("stateState = "+stageState);
    }

    void stage2_Setup(){
        menuCursor.SetActive(false);
        playerPointer.SetActive(true);
        NPC0pointer.SetActive(true);
        NPC1pointer.SetActive(false);
        Debug.Log("stateState = "+stageState);
    }
    
    void stage3_Setup(){
        menuCursor.SetActive(false);
        playerPointer.SetActive(true);
        NPC0pointer.SetActive(true);
        NPC1pointer.SetActive(true);
        Debug.Log("stateState = "+stageState);
    }

}
