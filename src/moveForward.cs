/*
 * Tweens this object's y to 6.25 over the inspector-set time at linear speed, then destroys it
 * when done.
 */
using UnityEngine;

public class moveForward : MonoBehaviour {
public float time;
	void Start () {
		iTween.MoveTo(gameObject,iTween.Hash("y",6.25f,"time",time,"easeType",iTween.EaseType.linear,"oncomplete","destoryFire","oncompletetarget",gameObject));
	}
	
	public void destoryFire()
	{
		Destroy(gameObject);
	}
}
