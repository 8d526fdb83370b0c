using UnityEngine;

/// <summary>
/// Lives on "Tk2dMenuFinal" and owns the "TargetLevel" and "GameComplete" keys that the Next
/// buttons read.
/// </summary>
public class AvatarandLevelScript : MonoBehaviour {

    public tk2dTextMesh LevelText;
    public GameObject LevelUp;

    void Start () {
        if (PlayerPrefs.GetInt ("TargetLevel") == 0) {
            PlayerPrefs.SetInt ("TargetLevel", 1);
        }
    }

    public void LevelFunction () {
        int level = PlayerPrefs.GetInt ("LevelAchieved");
        LevelText.text = level.ToString ();
        if (level == PlayerPrefs.GetInt ("TargetLevel") && PlayerPrefs.GetInt ("GameComplete") != 1) {
            // Shown for the 3.1 s the Next buttons wait before leaving.
            LevelUp.SetActive (true);
            Invoke ("HideLevelUp", 3.1f);
            // Each target is twice the last, up to the cap of 32, which completes the game.
            if (level >= 32) {
                PlayerPrefs.SetInt ("GameComplete", 1);
            } else {
                PlayerPrefs.SetInt ("TargetLevel", level * 2);
            }
        }
    }

    void HideLevelUp () {
        LevelUp.SetActive (false);
    }
}
