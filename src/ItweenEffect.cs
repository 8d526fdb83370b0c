/*
 * Rocks the object back and forth around z without end. Start rotates it to -8 and calls
 * onComplete, and onComplete rotates it to 8 and calls Start again.
 */
using UnityEngine;

public class ItweenEffect : MonoBehaviour
{
    void Start()
    {
        iTween.RotateTo(this.gameObject, iTween.Hash("z", -8f, "time", 0.5f, "easetype", iTween.EaseType.linear, "oncomplete", "onComplete", "oncompletetarget", this.gameObject));

    }
    public void onComplete()
    {
        iTween.RotateTo(this.gameObject, iTween.Hash("z", 8f, "time", 0.5f, "easetype", iTween.EaseType.linear, "oncomplete", "Start", "oncompletetarget", this.gameObject));
    }

    void Update()
    {

    }
}
