/*
 * Reacts when an object tagged BSTip touches this target. It stops dragging the straightener,
 * hides and disables the target, and shows the straightening animation. A coroutine then rotates
 * URBone and ULBone in turn, and finally lets surgeryScene move the tool away.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class BSCollision : MonoBehaviour {


    public surgeryScene surgerySceneObjects;

   
   
    void OnCollisionEnter2D(Collision2D other)
    {
        if (other.transform.tag == "BSTip")
        {
            Debug.Log("BSCollision");
            surgerySceneObjects.dragBoneStraightner = false;
            surgerySceneObjects.disableBoneStraightner = true;
            // Turning off the collider and image keeps a second contact from starting the sequence
            // again.
            gameObject.GetComponent<BoxCollider2D>().enabled = false;
            gameObject.GetComponent<Image>().enabled = false;
            surgerySceneObjects.BoneStraightnerPerform.SetActive(true);
            StartCoroutine(straightenBones());
        }
    }

    /// <summary>
    /// Waits 1 s, then rotates URBone. After 2 s more it rotates ULBone, each time with the tool's
    /// sound. After a further 1.5 s (4.5 s in all) it stops the tool animation and sets
    /// moveBoneStraightner.
    /// </summary>
    IEnumerator straightenBones()
    {
        yield return new WaitForSeconds(1.0f);
        surgerySceneObjects.URBone.GetComponent<Animator>().Play("rotateBones");
        surgerySceneObjects.BoneStraightnerPerform.GetComponent<AudioSource>().Play();
        yield return new WaitForSeconds(2.0f);
        surgerySceneObjects.ULBone.GetComponent<Animator>().Play("rotateBones");
        surgerySceneObjects.BoneStraightnerPerform.GetComponent<AudioSource>().Play();
        yield return new WaitForSeconds(1.5f);
        surgerySceneObjects.BoneStraightnerPerform.GetComponent<Animator>().enabled = false;
        surgerySceneObjects.moveBoneStraightner = true;
    }
}
