/*
 * Lets the player drag the marker onto a pointer target. Once the first child's box overlaps the
 * pointer, a 3 s linear stroke grows Lines. When that tween ends, the star particle flashes, this
 * tool slides off to x = -8, NextTool slides to x = 0, and this component is removed. Releasing
 * before the overlap returns the tool to its resting pose. isCollide blocks new presses after the
 * hit, and IsDrag stops both drag updates and the release reset.
 */
using UnityEngine;

[RequireComponent(typeof(BoxCollider))]
public class DragMarker : MonoBehaviour
{
    Vector3 screenPoint;
    Vector3 offset;

    public GameObject Pointer, Lines, NextTool, StarParticle;

    private bool isCollide, IsDrag = false;

    private void OnMouseDown()
    {
        if (!isCollide)
        {
            IsDrag = false;
            screenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);
            // offset keeps the grab point under the cursor: OnMouseDrag adds it back to the
            // cursor's world position, so the tool does not jump to its pivot.
            offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0f));
            gameObject.GetComponent<ScaleTo>().enabled = false;
            // The pointer is placed on Lines, so the overlap test in OnMouseDrag has a target
            // there.
            Pointer.transform.position = Lines.transform.position;
            iTween.RotateTo(gameObject, new Vector3(0f, 0f, -75f), 0.2f);
            iTween.ScaleTo(gameObject, new Vector3(1f, 1f, 1f), 0.2f);
            Pointer.SetActive(true);
        }
    }

    private void OnMouseUp()
    {
        if (!IsDrag)
        {
            iTween.RotateTo(gameObject, new Vector3(0f, 0f, -31f), 0.2f);
            gameObject.GetComponent<ScaleTo>().enabled = true;
            // Sends the tool back to its rest spot and lets ScaleTo resume pulsing it.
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
        // The overlap is tested with the first child's collider, not the tool's own.
        if (gameObject.transform.GetChild(0).GetComponent<BoxCollider>().bounds.Intersects(Pointer.GetComponent<BoxCollider>().bounds))
        {
            IsDrag = true;
            isCollide = true;
            Pointer.SetActive(false);
            // Snaps the tool to a fixed offset from the pointer (0.33 right, 0.8 down), so the
            // stroke starts at the same place every time.
            gameObject.transform.position = new Vector3(Pointer.transform.position.x + 0.33f, Pointer.transform.position.y - 0.8f, 0f);
            iTween.MoveTo(gameObject, iTween.Hash("y", -1.75, "time", 3f, "easetype", iTween.EaseType.linear));
            // The Lines scale tween calls onComplete on this object by name when it ends, 3 s in,
            // in step with the downward move.
            iTween.ScaleTo(Lines, iTween.Hash("x", 1f, "y", 1f, "time", 3f, "easetype", iTween.EaseType.linear, "oncompletetarget", gameObject, "oncomplete", "onComplete"));
        }
    }

    private void onComplete()
    {
        StarParticle.SetActive(false);
        // Turning the particle off and then on restarts it even if it was already active.
        StarParticle.SetActive(true);
        iTween.MoveTo(gameObject, iTween.Hash("x", -8f, "time", 0.5f, "easetype", iTween.EaseType.linear));
        iTween.MoveTo(NextTool, iTween.Hash("x", 0f, "time", 0.5f, "easetype", iTween.EaseType.linear));
        // Removing the component ends all mouse handling for this tool.
        Destroy(gameObject.GetComponent<DragMarker>());
    }
}
