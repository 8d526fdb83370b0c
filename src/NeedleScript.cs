/*
 * Runs the stitching step. Each press puts the pointer just below the current child of Stitches.
 * Dragging the needle onto the pointer snaps it there and plays RotateNeedle, and 1 s later
 * ShowStitch sends it home and moves the active stitch to the next child. After the sixth stitch
 * the needle leaves and Bandage slides in. Releasing before the overlap returns the needle to
 * rest.
 */
using UnityEngine;

[RequireComponent(typeof(BoxCollider))]
public class NeedleScript : MonoBehaviour
{
    public GameObject backbutton;

    private Vector3 screenPoint;
    private Vector3 offset;

    public GameObject Stitches, Pointer, Bandage;
    private bool isCollide;
    private bool isDrag;
    private int count;

    private void OnMouseDown()
    {
        if (!isCollide)
        {
            isDrag = false;
            screenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);
            offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0f));
            // count picks the Stitches child, and the pointer sits 0.7 below it. Stitches needs at
            // least seven children, because ShowStitch activates indexes up to 6.
            Pointer.transform.position = Stitches.transform.GetChild(count).transform.position + new Vector3(0f, -0.7f, 0f);
            Pointer.SetActive(true);
            // Scale is reset to 1 because ScaleTo is pulsing it and is paused here.
            gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
            gameObject.GetComponent<ScaleTo>().enabled = false;
        }
    }

    private void OnMouseUp()
    {
        if (!isDrag)
        {
            iTween.MoveTo(gameObject, new Vector3(0f, -4.07f, 0f), 0.2f);
            gameObject.GetComponent<ScaleTo>().enabled = true;
            Pointer.SetActive(false);
        }
    }

    private void OnMouseDrag()
    {
        if (isDrag)
            return;
        Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0f);
        Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
        transform.position = curPosition;
        // This hit test uses the needle's own collider.
        if (gameObject.GetComponent<BoxCollider>().bounds.Intersects(Pointer.GetComponent<BoxCollider>().bounds))
        {
            isCollide = true;
            isDrag = true;
            Pointer.SetActive(false);
            // Sets the needle one unit below the pointer for the stitch animation.
            gameObject.transform.position = new Vector3(Pointer.transform.position.x, Pointer.transform.position.y - 1f, 0f);
            gameObject.GetComponent<Animator>().enabled = true;
            gameObject.GetComponent<Animator>().Play("RotateNeedle", -1, 0);
            // ShowStitch is called by name, so renaming it breaks this call.
            Invoke("ShowStitch", 1f);
        }
    }

    public void ShowStitch()
    {
        // The guard stops any stitch past the sixth.
        if (count < 6)
        {
            iTween.MoveTo(gameObject, new Vector3(0f, -4.07f, 0f), 0.2f);
            gameObject.GetComponent<ScaleTo>().enabled = true;
            Pointer.SetActive(false);
            // Clearing isCollide lets the next press start a new stitch; isDrag stays true until
            // that press resets it.
            isCollide = false;
            count++;
            // For example, when count goes from 0 to 1, child 0 is hidden and child 1 shown. At 6,
            // child 6 is shown and onComplete runs.
            Stitches.transform.GetChild(count - 1).gameObject.SetActive(false);
            Stitches.transform.GetChild(count).gameObject.SetActive(true);
            if (count == 6)
            {
                onComplete();
            }
        }
    }

    private void onComplete()
    {
    
        // The needle leaves to x = -8 over 1 s while Bandage is activated and moves to x = 0.
        iTween.MoveTo(gameObject, iTween.Hash("x", -8f, "time", 1f, "easetype", iTween.EaseType.linear));
        Bandage.SetActive(true);
        iTween.MoveTo(Bandage, iTween.Hash("x", 0f, "time", 1f, "easetype", iTween.EaseType.linear));
    }
}
