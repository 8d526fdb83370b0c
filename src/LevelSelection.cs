/*
 * Runs the stage-select screen: on start it shows an interstitial, unlocks stage buttons up to the
 * saved GameLevel and plays the banner animation. Stage clicks load scenes, back opens a
 * confirmation panel whose Yes loads scene 0, and Escape closes that panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelSelection : MonoBehaviour {

    public GameObject AreYousure, Loading, Levels, Shadow;

    private int LevelId;
    
    // Use this for initialization
    void Start () {

        DMAD.Instance.ShowInterstitalNew();
        Loading.SetActive(true);
        LevelId = PlayerPrefs.GetInt("GameLevel");


        // The bound is inclusive. With GameLevel 3, children 0 to 3 get their button enabled,
        // ScaleTo switched off and first child hidden, and ScaleTo is then re-enabled only on
        // child 3.
        for (int i = 0; i <= LevelId; i++)
        {
            Levels.transform.GetChild(i).GetComponent<tk2dButton>().enabled = true;
            Levels.transform.GetChild(i).GetComponent<ScaleTo>().enabled = false;
            Levels.transform.GetChild(i).gameObject.transform.GetChild(0).gameObject.SetActive(false);
        }

        Levels.transform.GetChild(LevelId).GetComponent<ScaleTo>().enabled = true;


        GameObject.Find("SceneBox").GetComponent<Animator>().Play("BannerAnim",-1,0);
        GameObject.Find("SceneBox").transform.GetChild(0).GetComponent<tk2dTextMesh>().text = "Select Stage";
    }

    public void onBackClick()
    {
        AreYousure.SetActive(true);
    }

    public void Yes()
    {
        Application.LoadLevel(0);
    }

    public void LevelClick(GameObject Level)
    {

        // Buttons named "1" and "5" set characterID to 0 and 1 and both load scene 2. Any other
        // name is loaded as a scene name.
        if (Level.name == "1" || Level.name == "5")
        {
            if (Level.name == "1")
            {
                GameManager.Instance.characterID = 0;
                print("Characterid:" + GameManager.Instance.characterID);
            }
            else if (Level.name == "5")
            {
                GameManager.Instance.characterID = 1;
                print("Characterid:" + GameManager.Instance.characterID);
            }

            print("Level:" + GameManager.Instance.characterID);
            UnityEngine.Analytics.Analytics.CustomEvent("Level_2_" + GameManager.Instance.characterID);
            Application.LoadLevel(2);
        }
        else
        {
            Application.LoadLevel(Level.name);
        }



    }

    // Update is called once per frame
    void Update () {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            AreYousure.SetActive(false);
        }
	}
}
