using UnityEngine;
using System.Collections;

public class BloodSuckerColider : MonoBehaviour {

    public surgeryScene surgerySceneObjects;
	
    void OnCollisionEnter2D(Collision2D other)
    {
        if(other.transform.tag == "BloodSTip")
        {
            Debug.Log("colliding");
            // Dragging pauses 1.5 s after each drop, then enableDrag turns it back on.
            surgerySceneObjects.dragbloodSucker = false;
            // Turning the filling off then on restarts its animation.
            surgerySceneObjects.bloodSuckerFilling.SetActive(false);
            gameObject.GetComponent<Animator>().enabled = false;
            gameObject.GetComponent<BoxCollider2D>().enabled = false;
            gameObject.GetComponent<FadeOutBlood>().enabled = true;
            // The counter is on GameManager; surgeryScene's Start clears it on every visit.
            GameManager.Instance.bloodCount += 1;
            surgerySceneObjects.bloodSuckerFilling.SetActive(true);
            StartCoroutine(enableDrag());
            // The sixth drop ends the step.
            if (GameManager.Instance.bloodCount == 6)
            {
                Debug.Log("working fine");
                StartCoroutine(finishSucking());
            }
        }
    }

    IEnumerator enableDrag()
    {
        yield return new WaitForSeconds(1.5f);
        surgerySceneObjects.dragbloodSucker = true;
       
    }

    /// <summary>
    /// Runs after enableDrag's 1.5 s wait, so dragging stays off when the step ends.
    /// </summary>
    IEnumerator finishSucking()
    {
        yield return new WaitForSeconds(1.5f);
         surgerySceneObjects.movebloodSucker = true;
          surgerySceneObjects.dragbloodSucker = false;
          surgerySceneObjects.bloodDrops.SetActive(false);
           surgerySceneObjects.woundOpenner.SetActive(true);
    }
}
