/*
 * Lets the player drag a tool over a group of pimple objects and clear them one at a time, then
 * shows a finished state with a next button. OnMouseDown records where the tool was grabbed.
 * OnMouseDrag moves the tool and tests a separate collider object against each still-active child
 * of pimples. A hit starts the OpenDrag coroutine, which after two seconds hides that pimple and
 * returns the tool to its rest spot. The flags isDrag and iscollide lock input while a pimple is
 * being cleared. When count reaches the number of pimples, onComplete locks the tool for good, and
 * NextButton, which is public, slides Patchremover in.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof(BoxCollider))]
public class DragPimpleRemover : MonoBehaviour
{
    public GameObject Loading;
    public GameObject StarPart;
    
    Vector3 screenPoint;
    Vector3 offset;
    public GameObject pimples;
    public GameObject pimpleCollider;
    public GameObject Patchremover;
    public GameObject nextbutton;

    /// <summary>
    /// Number of pimples cleared so far. A cleared pimple is deactivated and then skipped by the
    /// loop, so each pimple is counted once.
    /// </summary>
    int count;
    /// <summary>
    /// While true, OnMouseDrag returns at once. It is set on a hit and reset only by the next
    /// press, or kept true after onComplete.
    /// </summary>
    bool isDrag;
    /// <summary>
    /// While true, presses and releases are ignored. It is set on a hit and cleared at the end of
    /// OpenDrag.
    /// </summary>
    bool iscollide;
    void OnMouseDown()
    {
        if (!iscollide)
        {
            isDrag = false;
            // Shrinks the tool while it is held and tilts it by -20 degrees around z.
            gameObject.transform.localScale = new Vector3(0.8f, 0.8f, 1);
            iTween.RotateTo(gameObject, new Vector3(0, 0, -20f), 0.2f);
            screenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);           
            // Stores the gap between the tool and the pointer's world point at z 0, so the tool
            // keeps its grab point while dragged. For example, a tool at (-1.65,-4.33) with the
            // pointer at (-1.5,-4.0) gives an offset of (-0.15,-0.33).
            offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0f));

        }
    }
    void OnMouseUp()
    {
        if (!iscollide)
        {
            iTween.RotateTo(gameObject, new Vector3(0, 0, 0), 0.2f);
            // Snaps the tool back to the same rest position that OpenDrag uses.
            gameObject.transform.position = new Vector3(-1.65f, -4.33f, 0f);

        }
    }
    void OnMouseDrag()
    {

        if (isDrag)
            return;

        Vector3 currentScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0f);
        Vector3 currentPosition = Camera.main.ScreenToWorldPoint(currentScreenPoint) + offset;
        transform.position = currentPosition;

        for (int i = 0; i < pimples.transform.childCount; i++)
        {
            if (pimples.transform.GetChild(i).gameObject.activeSelf)
            {
                // The hit test uses the bounds of pimpleCollider, not this object's own
                // BoxCollider, against each pimple's BoxCollider.
                if (pimpleCollider.GetComponent<BoxCollider>().bounds.Intersects(pimples.transform.GetChild(i).GetComponent<BoxCollider>().bounds))
                {
                    GetComponent<AudioSource>().enabled = true;
                    isDrag = true;
                    iscollide = true;
                    pimples.transform.GetChild(i).transform.GetChild(0).gameObject.SetActive(false);
                    gameObject.transform.position = pimples.transform.GetChild(i).transform.position;
                    // Shrinks the pimple to zero while child 1 of the tool grows to full size.
                    // Both tweens take 2 seconds, matching the wait in OpenDrag.
                    iTween.ScaleTo(pimples.transform.GetChild(i).gameObject, iTween.Hash("x", 0f, "y", 0f, "time", 2f, "easetype", iTween.EaseType.linear));
                    iTween.ScaleTo(gameObject.transform.GetChild(1).gameObject, iTween.Hash("x", 1f, "y", 1f, "time", 2f, "easetype", iTween.EaseType.linear));
                    count++;
                    StartCoroutine("OpenDrag",pimples.transform.GetChild(i).gameObject);
                    // Stops after the first hit, so one drag clears at most one pimple.
                    break;
                }
            }
        }

    }
    IEnumerator OpenDrag(GameObject Pimple)
    {
        yield return new WaitForSeconds(2f);
        // Sets child 1 back to zero width so it can grow again on the next hit.
        gameObject.transform.GetChild(1).gameObject.transform.localScale = new Vector3(0, 1, 1);
        this.gameObject.GetComponent<AudioSource>().enabled = false;
        Pimple.SetActive(false);
        this.gameObject.transform.position = new Vector3(-1.65f, -4.33f, 0f);
        iTween.RotateTo(this.gameObject, new Vector3(0, 0, 0), 0.2f);
        iscollide = false;
        // With five pimples, this is true only after the fifth has finished clearing.
        if (count == pimples.transform.childCount)
        {
            onComplete();
        }

    }
    void onComplete()
    {
        // Keeps both flags set so the tool can no longer be pressed or dragged once every pimple
        // is gone.
        isDrag = true;
        iscollide = true;

        StarPart.SetActive(true);
        nextbutton.SetActive(true);
        iTween.MoveTo(this.gameObject, iTween.Hash("x", -8f, "time", 0.5f, "easetype", iTween.EaseType.linear));
    }
    public void NextButton()
    {
        DMAD.Instance.ShowInterstitalNew();

        Loading.SetActive(true);
        nextbutton.SetActive(false);
        iTween.MoveTo(Patchremover, iTween.Hash("x", 0f, "time", 0.5f, "easetype", iTween.EaseType.linear));
    }
}
