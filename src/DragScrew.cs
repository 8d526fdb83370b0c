/*
 * Guides the player to drag a screw onto a pointer marker over each of four screw slots in turn,
 * showing that slot's screw when it is reached. OnMouseDown places Pointer over the child of Screw
 * at index count. OnMouseDrag follows the pointer, and on overlap it reveals that child and
 * advances count. For the first three screws the object then tweens back up with OpenDrag as its
 * callback. After the fourth, ScrewDriver slides in and onComplete destroys this object.
 */
using UnityEngine;

[RequireComponent(typeof(BoxCollider))]
public class DragScrew : MonoBehaviour
{
    Vector3 screenPoint;
    Vector3 offset;
    public GameObject Pointer;
    public GameObject Screw;
    public GameObject ScrewDriver;
    public GameObject StarParticle;



    /// <summary>
    /// isCollide blocks presses until OpenDrag finishes. isDrag stops drag handling after a hit.
    /// count indexes the children of Screw and runs from 0 to 4.
    /// </summary>
    bool isCollide;
    bool isDrag;
    int count;



    void OnMouseDown()
    {
        if (!isCollide)
        {
            isDrag = false;
            screenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);
            offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0f));
            // Turns off the ScaleTo component while the screw is held and enlarges the screw to
            // 1.2.
            GetComponent<ScaleTo>().enabled = false;
            gameObject.transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);
            // Screw needs a child at index count, so it must have at least four children.
            Pointer.transform.position = Screw.transform.GetChild(count).transform.position;
            Pointer.SetActive(true);

        }
    }
    void OnMouseUp()
    {
        // After a hit, isDrag stays true until the next press, so this release does not cut into
        // the return tween.
        if (!isDrag)
        {
            iTween.MoveTo(gameObject, new Vector3(0, -4.13f, 0), 0.2f);
            gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
            GetComponent<ScaleTo>().enabled = true;
            Pointer.SetActive(false);
        }
    }
    void OnMouseDrag()
    {
        if (isDrag)
            return;

        Vector3 currentScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0f);
        Vector3 currentPosition = Camera.main.ScreenToWorldPoint(currentScreenPoint) + offset;
        transform.position = currentPosition;

        if (gameObject.GetComponent<BoxCollider>().bounds.Intersects(Pointer.GetComponent<BoxCollider>().bounds))
        {
            isCollide = true;
            isDrag = true;
            Pointer.SetActive(false);
            Screw.transform.GetChild(count).gameObject.SetActive(true);
            // Drops the screw to y -6 so that the tween below can bring it back up to y -4.13.
            gameObject.transform.position = new Vector3(0, -6f, 0f);
            count++;
            // After the third hit count is 3, so the screw returns. After the fourth hit count is
            // 4, so the else branch finishes the task.
            if (count < 4)
            {
                gameObject.transform.localRotation = Quaternion.Euler(0, 0, 0);

                // iTween calls OpenDrag by name on this object when the move ends.
                iTween.MoveTo(this.gameObject, iTween.Hash("y", -4.13f, "time", 0.5f, "easetype", iTween.EaseType.linear, "oncompletetarget", gameObject, "oncomplete", "OpenDrag"));
            }
            else
            {
                // Deactivating and then reactivating the particle object makes it run again even
                // if it was already active.
                StarParticle.SetActive(false);
                StarParticle.SetActive(true);
                iTween.MoveTo(ScrewDriver, iTween.Hash("x", 0f, "time", 0.5f, "easetype", iTween.EaseType.linear, "oncompletetarget", gameObject, "oncomplete", "onComplete"));
            }
        }
    }
    public void OpenDrag()
    {
        iTween.MoveTo(this.gameObject, new Vector3(0, -4.13f, 0), 0.2f);
        gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
        GetComponent<ScaleTo>().enabled = true;
        isCollide = false;
    }
    void onComplete()
    {
        Destroy(gameObject);


    }
}
