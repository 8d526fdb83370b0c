/*
 * Keeps one music object alive across scene loads: each Awake destroys every other MusicControllar
 * found and marks its own object to survive loads.
 */
using UnityEngine;

public class MusicControllar : MonoBehaviour {

    public static MusicControllar Instance;
    private MusicControllar[] instances;
    // Use this for initialization
	void Awake () {
        instances = FindObjectsOfType<MusicControllar>();
        for (int i = 0; i < instances.Length; i++)
        {
            if (instances[i] != this)
            {
                Destroy(instances[i].gameObject);
            }
        }
        DontDestroyOnLoad(gameObject);
	
	}
}
