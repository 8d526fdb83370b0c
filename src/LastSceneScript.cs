/*
 * Runs the final scene. On start it shows Loading, replays the banner animation on the object
 * named SceneBox, sets that object's text, and activates the character that matches GameManager's
 * characterID. OnNextClick asks for confirmation. Yes flags a return home, loads scene index 1,
 * and raises the saved GameLevel.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LastSceneScript : MonoBehaviour
{
    public GameObject Loading;
    public GameObject AreYouSure;
    public GameObject Chracters;

    void Start()
    {
       DMAD.Instance.ShowCrossPromotionNew();
        Loading.SetActive(true);
        GameObject.Find("SceneBox").GetComponent<Animator>().Play("BannerAnim", -1, 0f);
        GameObject.Find("SceneBox").transform.GetChild(0).GetComponent<tk2dTextMesh>().text = "Happy Face";
        // characterID is used directly as a child index of Chracters.
        Chracters.transform.GetChild(GameManager.Instance.characterID).gameObject.SetActive(true);
      

    }
    void Update()
    {

    }
    public void OnNextClick()
    {
        AreYouSure.SetActive(true);
    }
    public void Yes()
    {
        GameManager.Instance.IsHome = true;
        // LoadScene takes effect on a later frame, so the PlayerPrefs updates below still run.
        SceneManager.LoadScene(1);
        // Character 1 raises GameLevel to at least 8 and any other character raises it to at least
        // 4. A higher stored value, such as 10, is never lowered.
        if (GameManager.Instance.characterID == 1)
        {
            if (PlayerPrefs.GetInt("GameLevel") < 8)
            {
                PlayerPrefs.SetInt("GameLevel", 8);
            }
        }
        else
        {
            if (PlayerPrefs.GetInt("GameLevel") < 4)
            {
                PlayerPrefs.SetInt("GameLevel", 4);
            }

        }
    }
}
