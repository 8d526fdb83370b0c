using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Enabled on a blood drop that the sucker took: fades the drop out, then hides it.
/// </summary>
public class FadeOutBlood : MonoBehaviour {

    void Update () {
        Image drop = GetComponent<Image> ();
        // Alpha drops 0.007 each frame, as the injection's effect fades.
        if (drop.color.a > 0) {
            drop.color = new Color (drop.color.r, drop.color.g, drop.color.b, drop.color.a - 0.007f);
        } else {
            gameObject.SetActive (false);
        }
    }
}
