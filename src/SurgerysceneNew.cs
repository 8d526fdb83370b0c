/*
 * Shows the surgery banner at start and handles leaving the scene. onNextClick raises
 * LevelAchieved, capped at 32, then returns to scene index 1. It waits 3.1 s if the target level
 * is reached and the game is not complete, and goes at once otherwise. In both cases GameLevel, if
 * below 8, is set to 6 for character 1 and to 2 for any other. onBackClick returns without
 * changing progress.
 */
using UnityEngine;

public class SurgerysceneNew : MonoBehaviour {
    public GameObject Loading;
    // Use this for initialization
	void Start () {
        GameObject.Find("SceneBox").GetComponent<Animator>().Play("BannerAnim", -1, 0);
        GameObject.Find("SceneBox").transform.GetChild(0).GetComponent<tk2dTextMesh>().text = "Perform Surgery";
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void onNextClick(GameObject MyButton)
    {
        
       
        // Disabling the button stops a second tap from raising LevelAchieved again.
        MyButton.GetComponent<tk2dButton>().enabled = false;
        if (PlayerPrefs.GetInt("LevelAchieved") < 32)
        {
            PlayerPrefs.SetInt("LevelAchieved", PlayerPrefs.GetInt("LevelAchieved") + 1);
        }
        if (PlayerPrefs.GetInt("LevelAchieved") == PlayerPrefs.GetInt("TargetLevel") && PlayerPrefs.GetInt("GameComplete") != 1)
        {
            Invoke("GoToNextLevel", 3.1f);
        }
        else
        {
            // The writes after LoadLevel still run, because the scene changes only at the end of
            // the frame.
            Application.LoadLevel(1);
            if (GameManager.Instance.characterID == 1)
            {
                // For example, GameLevel 3 with character 1 becomes 6; 8 or more is left
                // unchanged.
                if(PlayerPrefs.GetInt("GameLevel")<8)
                {
                    PlayerPrefs.SetInt("GameLevel", 6);
                }

            }
            else
            {
                if (PlayerPrefs.GetInt("GameLevel") < 8)
                {
                    PlayerPrefs.SetInt("GameLevel", 2);
                }
            }
        }


        // The lookup still finds the current scene's menu, since the load has not happened yet.
        GameObject.Find("Tk2dMenuFinal").GetComponent<AvatarandLevelScript>().LevelFunction();
    }



    /// <summary>
    /// This repeats the immediate branch of onNextClick for the delayed path, so a change to one
    /// belongs in both.
    /// </summary>
    public void GoToNextLevel()
    {
        Application.LoadLevel(1);
        if (GameManager.Instance.characterID == 1)
        {
            if (PlayerPrefs.GetInt("GameLevel") < 8)
            {
                PlayerPrefs.SetInt("GameLevel", 6);
            }
        }
        else
        {
            if (PlayerPrefs.GetInt("GameLevel") < 8)
            {
                PlayerPrefs.SetInt("GameLevel", 2);
            }
        }
    }

     public void onBackClick()
    {
          Application.LoadLevel(1);
    }



   

}
