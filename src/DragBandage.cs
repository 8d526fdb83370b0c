/*
 * Lets the player drag a bandage onto a marked spot, then plays its application. Pressing aims the
 * bandage at BanApply's child at index count, enlarges it to 1.3, turns it to 90° about z and
 * shows Pointer there. Releasing without a hit snaps it back to its rest spot. Dragging it into
 * Pointer's box locks the drag and slides the bandage to FinalPosition over 2 s while that
 * BanApply child stretches in y. When the stretch completes, openDrag finishes the task.
 */
using UnityEngine;

[RequireComponent(typeof(BoxCollider))]
public class DragBandage : MonoBehaviour
{
    private Vector3 screenPoint;
    private Vector3 offset;
    public GameObject Pointer;
    public GameObject BanApply;
    /// <summary>
    /// Stays 0 in this class, so child 0 of BanApply is the target on every press and openDrag's
    /// count &lt; 1 test always passes.
    /// </summary>
    int count;
    /// <summary>
    /// isDrag is set on a hit and blocks further drag moves and the snap-back in OnMouseUp.
    /// isColide blocks new presses until openDrag clears it.
    /// </summary>
    bool isDrag;
    bool isColide;
    public GameObject Baloons;
    public GameObject FinalPosition;
    public GameObject NextButton;
    public GameObject StarParticle;

    void OnMouseDown()
    {
        if (!isColide)
        {
            isDrag = false;
            Debug.Log(count);
            screenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);
            // Offset between the object and the pointer in world space, so the object keeps its
            // grip point instead of jumping its centre to the pointer while dragged.
            offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0));
            gameObject.transform.localRotation = BanApply.transform.GetChild(count).transform.localRotation;
            iTween.ScaleTo(gameObject, iTween.Hash("x", 1.3f, "y", 1.3f, "time", 0.2f, "easetype", iTween.EaseType.linear));
            iTween.RotateTo(gameObject, iTween.Hash("z", 90f, "time", 0.2f, "easetype", iTween.EaseType.linear));
            Pointer.transform.position = BanApply.transform.GetChild(count).transform.position;
            Pointer.SetActive(true);

            gameObject.GetComponent<ScaleTo>().enabled = false;
        }
    }
    void OnMouseUp()
    {
        if (!isDrag)
        {
            gameObject.transform.localScale = new Vector3(1, 1, 1);
            iTween.RotateTo(gameObject, iTween.Hash("z", 0f, "time", 0.2f, "easetype", iTween.EaseType.linear));
            iTween.MoveTo(gameObject, new Vector3(0f, -4.09f, 0), 0.2f);
            Pointer.SetActive(false);
            gameObject.GetComponent<ScaleTo>().enabled = true;

        }

    }
    void OnMouseDrag()
    {
        if (isDrag)
            return;

        Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0f);
        Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
        transform.position = curPosition;
        if (gameObject.GetComponent<BoxCollider>().bounds.Intersects(Pointer.GetComponent<BoxCollider>().bounds))
        {
            isDrag = true;
            isColide = true;
            Pointer.SetActive(false);
            gameObject.transform.position = Pointer.transform.position;

            iTween.MoveTo(gameObject, iTween.Hash("x", FinalPosition.transform.position.x, "y", FinalPosition.transform.position.y, "time", 2f, "easetype", iTween.EaseType.linear));
            // iTween calls openDrag on this object when the 2 s stretch ends, which lines up with
            // the 2 s move to FinalPosition.
            iTween.ScaleTo(BanApply.transform.GetChild(count).gameObject, iTween.Hash("y", 1.2f, "time", 2f, "easetype", iTween.EaseType.linear, "oncompletetarget", gameObject, "oncomplete", "openDrag"));
        }

    }
    public void openDrag()
    {

        if (count < 1)
        {

            isColide = false;
            gameObject.transform.localScale = new Vector3(1, 1, 1);
            iTween.RotateTo(gameObject, iTween.Hash("z", 90f, "time", 0.2f, "easetype", iTween.EaseType.linear));
            iTween.MoveTo(gameObject, new Vector3(0f, -4.09f, 0), 0.2f);
            Pointer.SetActive(false);
            onComplete();

        }
    }

    void onComplete()
    {
        Baloons.SetActive(true);
        StarParticle.SetActive(false);
        StarParticle.SetActive(true);
        iTween.MoveTo(NextButton, iTween.Hash("x", 2.52f, "time", 1f, "easetype", iTween.EaseType.linear));
        iTween.MoveTo(gameObject, iTween.Hash("x", -8f, "time", 1f, "easetype", iTween.EaseType.linear));
        // Removing this component, not the object, lets the bandage keep sliding off to x -8 but
        // stops it reacting to further mouse events.
        Destroy(gameObject.GetComponent<DragBandage>());
    }
}
