/*
 * Lets the player drag the scalpel onto a pointer placed on Cut. When ScalCollider's box overlaps
 * the pointer, the scalpel snaps to a fixed start point and moves down for 3 s with its sound on,
 * while Cut grows. When the Cut tween ends, Blood appears and widens, the guide effects are
 * hidden, the star particle flashes, and the scalpel leaves to x = -8 as NextTool arrives at x =
 * -1.67. Releasing before the overlap rotates the scalpel back and returns it to its rest spot.
 */
using UnityEngine;
[RequireComponent(typeof(BoxCollider))]
public class DragScalpel : MonoBehaviour
{
    Vector3 screenPoint;
    Vector3 offset;

    public GameObject ScalCollider, Pointer, Cut, NextTool, Detoleffect, Lines, StarParticle, Blood;

    private bool isCollide, IsDrag = false;

    private void OnMouseDown()
    {
        if (!isCollide)
        {
            IsDrag = false;
            screenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);
            // offset keeps the grab point under the cursor while dragging, so the scalpel does not
            // jump to its pivot.
            offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0f));
            gameObject.GetComponent<ScaleTo>().enabled = false;
            // Puts the target on the cut, where ScalCollider has to reach.
            Pointer.transform.position = Cut.transform.position;
            iTween.RotateTo(gameObject, new Vector3(0f, 0f, 0f), 0.2f);
            iTween.ScaleTo(gameObject, new Vector3(1f, 1f, 1f), 0.2f);
            Pointer.SetActive(true);
        }
    }

    private void OnMouseUp()
    {
        if (!IsDrag)
        {
            iTween.RotateTo(gameObject, new Vector3(0f, 0f, 43f), 0.2f);
            gameObject.GetComponent<ScaleTo>().enabled = true;
            // Goes back to the rest spot, and ScaleTo resumes the idle pulse.
            iTween.MoveTo(gameObject, new Vector3(0f, -4.08f, 0f), 0.2f);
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
        // The hit test uses ScalCollider, not this object's own collider.
        if (ScalCollider.GetComponent<BoxCollider>().bounds.Intersects(Pointer.GetComponent<BoxCollider>().bounds))
        {
            IsDrag = true;
            isCollide = true;
            Pointer.SetActive(false);
            // The sound plays only during the cut; onComplete disables it again.
            gameObject.GetComponent<AudioSource>().enabled = true;
            // The cut always runs from the fixed point (-0.45, 1.65) down to y = -1.97 over 3 s.
            gameObject.transform.position = new Vector3(-0.45f, 1.65f, 0f);
            iTween.MoveTo(gameObject, iTween.Hash("y", -1.97f, "time", 3f, "easetype", iTween.EaseType.linear));
            // onComplete is called by name on this object when Cut reaches full scale.
            iTween.ScaleTo(Cut, iTween.Hash("x", 1f, "y", 1f, "time", 3f, "easetype", iTween.EaseType.linear, "oncompletetarget", gameObject, "oncomplete", "onComplete"));
        }
    }

    private void onComplete()
    {
            Blood.SetActive(true);
            Detoleffect.SetActive(false);
            Lines.SetActive(false);
            // Blood is scaled on x only over 1 s, once Detoleffect and Lines are hidden.
            iTween.ScaleTo(Blood, iTween.Hash("x", 1f, "time", 1f, "easetype", iTween.EaseType.linear));
            gameObject.GetComponent<AudioSource>().enabled = false;
            StarParticle.SetActive(false);
            // Off then on restarts the particle.
            StarParticle.SetActive(true);
            iTween.MoveTo(gameObject, iTween.Hash("x", -8f, "time", 0.5f, "easetype", iTween.EaseType.linear));
            iTween.MoveTo(NextTool, iTween.Hash("x", -1.67f, "time", 0.5f, "easetype", iTween.EaseType.linear));
            // Removing the component stops all further input on the scalpel.
            Destroy(gameObject.GetComponent<DragScalpel>());
    }
}
