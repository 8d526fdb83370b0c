/*
 * Drives the wound opener. A press turns the first child upright and shows the pointer, and
 * dragging moves the tool until the child's box overlaps the pointer. On overlap the child is
 * hidden, OpnerAnim is shown, and WoundAnim grows over 2 s. OnDone then shows GrinderOBJ,
 * StarParticle and WoundBones, sends OpnerAnim to x = -8 and brings Grinder to x = -0.099.
 * Releasing before the overlap turns the child back to 70 degrees and snaps the tool to the
 * origin.
 */
using UnityEngine;

public class WoundOpner : MonoBehaviour
{
    public GameObject Grinder, GrinderOBJ, WoundBones;

    Vector3 screenPoint;
    Vector3 offset;

    public GameObject Cut, Pointer, WoundAnim, OpnerAnim, StarParticle;

    private bool isCollide, IsDrag = false;

    private void OnMouseDown()
    {
        if (!isCollide)
        {
         
            screenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);
            // offset keeps the grab point under the cursor during the drag.
            offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0f));
            iTween.RotateTo(gameObject.transform.GetChild(0).gameObject, new Vector3(0f, 0f, 0f), 0.2f);
            Pointer.SetActive(true);
        }
    }

    private void OnMouseUp()
    {
        if (!IsDrag)
        {
            iTween.RotateTo(gameObject.transform.GetChild(0).gameObject, new Vector3(0f, 0f, 70f), 0.2f);
            // The return is an instant snap to the world origin, with no tween.
            gameObject.transform.position = new Vector3(0f, 0f, 0f);
            Pointer.SetActive(false);
        }
    }

    private void OnMouseDrag()
    {
        if (IsDrag)
            return;
        Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0f);
        Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
        transform.position = curPosition;
        // The first child's collider does the hit test, so that child has to be active while
        // dragging.
        if (gameObject.transform.GetChild(0).gameObject.GetComponent<BoxCollider>().bounds.Intersects(Pointer.GetComponent<BoxCollider>().bounds))
        {
            IsDrag = true;
            isCollide = true;
            Pointer.SetActive(false);
            gameObject.transform.GetChild(0).gameObject.SetActive(false);
            OpnerAnim.SetActive(true);
            iTween.ScaleTo(WoundAnim, iTween.Hash("x", 1f, "y", 1f, "time", 2f, "easetype", iTween.EaseType.linear));
            // The 2.1 s delay lets the 2 s WoundAnim tween finish first. OnDone is invoked by
            // name.
            Invoke("OnDone", 2.1f);
        }
    }

    public void OnDone()
    {
        GrinderOBJ.SetActive(true);
       
        StarParticle.SetActive(true);
        WoundBones.SetActive(true);
        gameObject.transform.GetChild(0).gameObject.SetActive(false);
        iTween.MoveTo(OpnerAnim, iTween.Hash("x", -8f, "time", 0.5f, "easetype", iTween.EaseType.linear));
        iTween.MoveTo(Grinder, iTween.Hash("x", -0.099f, "time", 0.5f, "easetype", iTween.EaseType.linear));
    }
}
