/*
 * Sets up the stitching scene: an analytics event tagged with characterID, an interstitial with
 * the loading panel, and the banner animation with its title. It also handles leaving the scene.
 * onNextClick raises LevelAchieved, then goes to LastScene after 3.1 s if the target level is
 * reached and the game is not complete, and at once otherwise.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Analytics;

public class Stitchscene : MonoBehaviour {

    public GameObject Loading;
    // Use this for initialization
    void Start()
    {
        Analytics.CustomEvent("Level_2_"+GameManager.Instance.characterID+"_7");
        DMAD.Instance.ShowInterstitalNew();
        Loading.SetActive(true);
        GameObject.Find("SceneBox").GetComponent<Animator>().Play("BannerAnim", -1, 0);
        GameObject.Find("SceneBox").transform.GetChild(0).GetComponent<tk2dTextMesh>().text = "Perform Stitching";
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void OnNextClick()
    {
        SceneManager.LoadScene("LastScene");
    }

    public void onNextClick(GameObject MyButton)
    {


        // Disabling the button stops a second tap from raising the level again.
        MyButton.GetComponent<tk2dButton>().enabled = false;
        // Below 32 the value goes up by one; at 32 it stays.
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
            SceneManager.LoadScene("LastScene");

        }


        // This runs in both branches. LoadScene does not switch scenes until the frame ends, so
        // the lookup still reaches the current scene's object.
        GameObject.Find("Tk2dMenuFinal").GetComponent<AvatarandLevelScript>().LevelFunction();
    }



    public void GoToNextLevel()
    {
        SceneManager.LoadScene("LastScene");
    }

    public void onBackClick()
    {
        SceneManager.LoadScene(5);
    }





}
