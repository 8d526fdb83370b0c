/*
 * Runs the bandage step. A press on the roll places it at NeedlePos, and Update then spins it a
 * little each frame until it has turned past 90 degrees. At that point the finished bandage and
 * its perform animation replace the roll. showNextBtn later reveals the next button and balloons,
 * and changeScene stores the stage reached before it loads LastScene.
 */
using UnityEngine;

public class ApplyBandage : MonoBehaviour {

    public bool moveBandich;
    public bool dragBandich;
    public GameObject BandichRoll, Bandich;
    public float toolEnd;
    public GameObject nextBtn,balloons,BandagePerform,NeedlePos;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
        // dragBandich stays set for one frame only: it places the roll, then hands over to
        // moveBandich, so the snap happens once.
        if(dragBandich)
        {
            dragBandich = false;
            BandichRoll.transform.position = NeedlePos.transform.position;
            moveBandich = true;
        }
        else if(moveBandich)
        {
            // Each frame adds 8 degrees about z. Starting from 0, the angle is 88 after 11 frames
            // and 96 after 12, which ends the spin.
            if(BandichRoll.transform.localEulerAngles.z <= 90)
            {
                BandichRoll.transform.Rotate(0f, 0f, 8f);
            }
            else if(BandichRoll.transform.localEulerAngles.z > 90)
            {
                moveBandich = false;
                Bandich.SetActive(true);
                BandichRoll.SetActive(false);
                BandagePerform.SetActive(true);
            }
           
        }
	}


    public void BandichPressed()
    {
        // A press is ignored while a snap or spin is running, so repeated taps cannot restart the
        // sequence.
        if (!dragBandich && !moveBandich)
        {
            dragBandich = true;
            // The Animator is switched off so its animation stops driving the roll while Update
            // rotates it.
            BandichRoll.GetComponent<Animator>().enabled = false;
            BandichRoll.transform.localScale = new Vector3(1f, 1f);
            toolEnd = 1f;
        }
     }

    public void showNextBtn()
    {
        BandagePerform.SetActive(false);
        nextBtn.SetActive(true);
        balloons.SetActive(true);
    }

    public void changeScene()
    {
        GameManager.Instance.StageSelected = GameManager.Instance.SaveplayerPrefs;
        PlayerPrefs.SetInt("stagesUnlocked", GameManager.Instance.StageSelected);
        Application.LoadLevel("LastScene");
    }

    public void PreviousScene()
    {
        Application.LoadLevel(Application.loadedLevel - 1);
    }

}
