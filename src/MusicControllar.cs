using UnityEngine;

public class MusicControllar : MonoBehaviour {

    public static MusicControllar Instance;
    private MusicControllar[] _Instance;
    // Use this for initialization
	void Awake () {
        // Keeps only the newest instance: any copy already carried over from an earlier scene is
        // destroyed, so music never doubles up on reload.
        _Instance = FindObjectsOfType<MusicControllar>();
        for (int we = 0; we < _Instance.Length; we++)
        {
            if (_Instance[we] != this)
            {
                Destroy(_Instance[we].gameObject);
            }
        }
        // Survives scene loads so background music plays without restarting.
        DontDestroyOnLoad(gameObject);
	
	}
}
