/*
 * Grows the first child's x scale to 1 over three seconds, then deactivates this object when that
 * tween finishes.
 */
using UnityEngine;

public class AdsLoadingBar : MonoBehaviour {

	// Use this for initialization
	void Start () {
		iTween.ScaleTo(gameObject.transform.GetChild(0).gameObject,iTween.Hash("x",1f,"time",3f,"easeType",iTween.EaseType.linear,"oncompletetarget",gameObject,"oncomplete","HideLoading"));
	}
	public void HideLoading(){
		gameObject.SetActive(false);
	}
}
