/*
 * Runs a scene's start-up and navigation. Start shows a cross-promotion, turns on Loading and
 * replays the SceneBox banner from its first frame. Next and Yes load scene 1, Back opens PopUp,
 * and Escape hides PopUp again.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class CleaningSceneScript : MonoBehaviour
{
    public GameObject Loading;
    public GameObject PopUp;
    // Start is called before the first frame update
    void Start()
    {
        DMAD.Instance.ShowCrossPromotionNew ();

        Loading.SetActive(true);

        GameObject.Find("SceneBox").GetComponent<Animator>().Play("BannerAnim", -1, 0f);
        GameObject.Find("SceneBox").transform.GetChild(0).GetComponent<tk2dTextMesh>().text = "Cleaning";

    }

    public void OnNextClick()
    {
        SceneManager.LoadScene(1);
        // GameLevel values of 8 or more are left alone. A lower value becomes 7 for character 1
        // and 3 for every other character; for example, 5 with character 0 becomes 3.
        if(GameManager.Instance.characterID==1)
        {
            if(PlayerPrefs.GetInt("GameLevel")<8)
            {
                PlayerPrefs.SetInt("GameLevel",7);
            }
        }
        else
        {
            if(PlayerPrefs.GetInt("GameLevel")<8)
            {
                PlayerPrefs.SetInt("GameLevel",3);
            }
        }

    }
    public void onBackClick()
    {
        PopUp.SetActive(true);
    }
    public void Yes()
    {
        SceneManager.LoadScene(1);
    }
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            PopUp.SetActive(false);
        }
    }
}
