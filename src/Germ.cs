using UnityEngine;

/// <summary>
/// A germ's idle motion: it turns slowly in place until the laser disables it.
/// </summary>
public class Germ : MonoBehaviour {

    void Update () {
        transform.Rotate (0f, 0f, 1f);
    }
}
