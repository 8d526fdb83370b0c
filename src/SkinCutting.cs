/*
 * Moves between scenes by build index: next loads the index after the current one, and back loads
 * the one before.
 */
using UnityEngine;

public class SkinCutting : MonoBehaviour
{

    void Start()
    {
    }

    public void onNextClick()
    {
        Application.LoadLevel(Application.loadedLevel + 1);
    }

    public void onBackClick()
    {
        Application.LoadLevel(Application.loadedLevel - 1);
    }

	// Update is called once per frame
	void Update () {
	
	}
}
