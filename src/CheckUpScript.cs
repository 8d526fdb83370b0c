/*
 * Sets up the checkup scene and moves on when Next is pressed. Start destroys the colliders of the
 * first two Masks children, so those objects no longer get mouse events. It shows the chosen
 * character's sprite and happy face and restarts the banner with its title. onNextClick raises
 * LevelAchieved and then loads scene 1, either at once or after a 3.1 s delay.
 */
using UnityEngine;

public class CheckUpScript : MonoBehaviour {
	public GameObject Chracters;
	public GameObject HappyFace;
	public GameObject Loading;
	public GameObject Masks;
	// Use this for initialization
	void Start () {
		Destroy (Masks.transform.GetChild (0).GetComponent<BoxCollider> ());
		Destroy (Masks.transform.GetChild (1).GetComponent<BoxCollider> ());
		Chracters.transform.GetChild (GameManager.Instance.characterID).gameObject.SetActive (true);
		HappyFace.transform.GetChild (GameManager.Instance.characterID).gameObject.SetActive (true);
		GameObject.Find ("SceneBox").GetComponent<Animator> ().Play ("BannerAnim",-1,0f);
		GameObject.Find ("SceneBox").transform.GetChild (0).GetComponent<tk2dTextMesh> ().text = "Perform Checkup";
	}

	public void onNextClick(GameObject MyButton)
	{
		// Disabling the button first stops repeated clicks from raising LevelAchieved again.
		MyButton.GetComponent<tk2dButton> ().enabled = false;
		// LevelAchieved only rises while it is below 32, so 31 becomes 32 and 32 stays 32.
		if (PlayerPrefs.GetInt ("LevelAchieved") < 32) {
			PlayerPrefs.SetInt ("LevelAchieved", PlayerPrefs.GetInt ("LevelAchieved") + 1);
		}
		// When the new value equals TargetLevel and GameComplete is not 1, loading waits 3.1 s in
		// GoToNextLevel. Otherwise it happens now.
		if (PlayerPrefs.GetInt ("LevelAchieved") == PlayerPrefs.GetInt ("TargetLevel")&&PlayerPrefs.GetInt ("GameComplete")!=1) {
			Invoke ("GoToNextLevel", 3.1f);
		} else {
			Application.LoadLevel (1);
			// A GameLevel of 8 or more is kept. Below 8 it is set to 5 for character 1 and to 1
			// for any other character.
			if (GameManager.Instance.characterID == 1) {
				if (PlayerPrefs.GetInt ("GameLevel") < 8)
					PlayerPrefs.SetInt ("GameLevel", 5);
			}
			else
				if (PlayerPrefs.GetInt ("GameLevel") < 8)
					PlayerPrefs.SetInt ("GameLevel", 1);
		}
		// LevelFunction is called in both branches, after the load request.
		GameObject.Find ("Tk2dMenuFinal").GetComponent<AvatarandLevelScript>().LevelFunction();
	}

	public void GoToNextLevel()
	{
		Application.LoadLevel (1);
		if (GameManager.Instance.characterID == 1) {
			if (PlayerPrefs.GetInt ("GameLevel") < 8)
				PlayerPrefs.SetInt ("GameLevel", 5);
		}
		else
			if (PlayerPrefs.GetInt ("GameLevel") < 8)
				PlayerPrefs.SetInt ("GameLevel", 1);
	}

	public void onBackClick()
	{
		// Loads the scene whose build index is one below the current one.
		Application.LoadLevel(Application.loadedLevel-1);
	}

	// Update is called once per frame
	void Update () {
	
	}
}
