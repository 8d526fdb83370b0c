using UnityEngine;

/// <summary>
/// The surgery screen's controller: BloodSuckerColider and BSCollision set its flags, and it moves
/// the two tools they report on.
/// </summary>
public class surgeryScene : MonoBehaviour {

    public GameObject bloodSucker, bloodSuckerFilling, bloodDrops, woundOpenner;
    public bool dragbloodSucker, movebloodSucker;
    public GameObject boneStraightner, BoneStraightnerPerform, URBone, ULBone;
    public bool dragBoneStraightner, disableBoneStraightner, moveBoneStraightner;

    void Start () {
        // Counted on GameManager, so it is cleared on every visit.
        GameManager.Instance.bloodCount = 0;
    }

    void Update () {
        // A dragged tool follows the pointer while it is held.
        if (dragbloodSucker && Input.GetMouseButton (0)) {
            bloodSucker.transform.position = Camera.main.ScreenToWorldPoint (Input.mousePosition);
        }
        if (dragBoneStraightner && Input.GetMouseButton (0)) {
            boneStraightner.transform.position = Camera.main.ScreenToWorldPoint (Input.mousePosition);
        }
        if (disableBoneStraightner) {
            boneStraightner.SetActive (false);
        }
        if (movebloodSucker) {
            movebloodSucker = false;
            iTween.MoveTo (bloodSucker, iTween.Hash ("x", -8f, "time", 0.5f, "easetype", iTween.EaseType.linear));
        }
        if (moveBoneStraightner) {
            moveBoneStraightner = false;
            iTween.MoveTo (BoneStraightnerPerform, iTween.Hash ("x", -8f, "time", 0.5f, "easetype", iTween.EaseType.linear));
        }
    }
}
