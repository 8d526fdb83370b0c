using UnityEngine;

/// <summary>
/// The state that outlives scene loads: the chosen character, the blood drops taken, the stage and
/// the sound setting.
/// </summary>
public class GameManager : MonoBehaviour {

    public static GameManager Instance;
    public int characterID, bloodCount, StageSelected, SaveplayerPrefs;
    public bool IsHome, isMute;

    void Awake () {
        // The first instance is kept across scene loads and later copies destroy themselves.
        if (Instance == null) {
            Instance = this;
            DontDestroyOnLoad (gameObject);
        } else if (Instance != this) {
            Destroy (gameObject);
        }
    }
}
