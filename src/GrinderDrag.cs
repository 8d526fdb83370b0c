/*
 * Lets the player drag a tool over a set of wound objects and remove them one at a time. While the
 * tool is pressed, the Animator on WoundCollider runs. On each drag frame, that object's bounds
 * are tested against each still-active wound. A hit slides that wound down off screen and starts
 * OpenDrag, which after half a second hides the wound and puts the tool back at rest. When every
 * wound is gone, onComplete locks the tool, shows StarPart, and slides BonePlacer in while the
 * tool moves off.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GrinderDrag : MonoBehaviour
{
    public GameObject BonePlacer;
    public GameObject StarPart;
    Vector3 screenPoint;
    Vector3 offset;
    public GameObject Wounds;
    public GameObject WoundCollider;
    /// <summary>
    /// count is the number of wounds removed. isDrag stops drag handling and iscollide blocks press
    /// and release while a wound is being removed.
    /// </summary>
    int count;
    bool isDrag;
    bool iscollide;

    void OnMouseDown()
    {
        if (!iscollide)
        {
            isDrag = false;
            // The Animator on WoundCollider runs only from press to release, or until OpenDrag
            // ends.
            WoundCollider.GetComponent<Animator>().enabled = true;
            screenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);
            offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0f));
        }
    }
    void OnMouseUp()
    {
        if (!iscollide)
        {
            WoundCollider.GetComponent<Animator>().enabled = false;
            // Rest position, also used by OpenDrag.
            gameObject.transform.position = new Vector3(-0.099f, -2.898f, 0f);
        }
    }
    void OnMouseDrag()
    {

        if (isDrag)
            return;

        Vector3 currentScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0f);
        Vector3 currentPosition = Camera.main.ScreenToWorldPoint(currentScreenPoint) + offset;
        transform.position = currentPosition;

        for (int i = 0; i < Wounds.transform.childCount; i++)
        {
            if (Wounds.transform.GetChild(i).gameObject.activeSelf)
            {
                // The hit test uses WoundCollider's bounds, not this object's own collider.
                if (WoundCollider.GetComponent<BoxCollider>().bounds.Intersects(Wounds.transform.GetChild(i).GetComponent<BoxCollider>().bounds))
                {
                    GetComponent<AudioSource>().enabled = true;
                    isDrag = true;
                    iscollide = true;
                    // Sends the hit wound to (0,-8) over 0.5 seconds, the same time OpenDrag
                    // waits.
                    iTween.MoveTo(Wounds.transform.GetChild(i).gameObject, iTween.Hash("x", 0f, "y", -8f, "time", 0.5f, "easetype", iTween.EaseType.linear));
                    count++;
                    StartCoroutine("OpenDrag", Wounds.transform.GetChild(i).gameObject);
                    // At most one wound is removed for each hit.
                    break;
                }
            }
        }

    }
    IEnumerator OpenDrag(GameObject Wound)
    {
        yield return new WaitForSeconds(0.5f);
        this.gameObject.GetComponent<AudioSource>().enabled = false;
        Wound.SetActive(false);
        this.gameObject.transform.position = new Vector3(-0.099f, -2.898f, 0f);
        iTween.RotateTo(this.gameObject, new Vector3(0, 0, 0), 0.2f);
        WoundCollider.GetComponent<Animator>().enabled = false;
        iscollide = false;
        // True only after the last wound's coroutine ends, when count equals the number of
        // children of Wounds.
        if (count == Wounds.transform.childCount)
        {
            onComplete();
        }

    }
    void onComplete()
    {
        isDrag = true;
        iscollide = true;

        StarPart.SetActive(true);
        BonePlacer.SetActive(true);
        // Activates BonePlacer and slides it to x -0.09 while this tool moves off to x -8.
        iTween.MoveTo(BonePlacer, iTween.Hash("x", -0.09f, "time", 0.5f, "easetype", iTween.EaseType.linear));
        iTween.MoveTo(gameObject, iTween.Hash("x", -8f, "time", 0.5f, "easetype", iTween.EaseType.linear));
        Destroy(gameObject.GetComponent<DragPimpleRemover>());
    }
}
