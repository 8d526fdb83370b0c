/*
 * Guides the player to drag a screwdriver onto a pointer over each of four loose screws. Each hit
 * plays a screwdriver animation at the matching tightened slot. After three seconds, OpenDrag
 * swaps that loose screw for its tightened version. OnMouseDown hides this object's mesh and shows
 * child 0, whose collider is used for the hit test. OpenDrag either returns the tool to rest or,
 * after the fourth screw, shows particles and balloons, slides Next in, and moves this object away
 * so onComplete can destroy it along with the animation object.
 */
using UnityEngine;

[RequireComponent(typeof(BoxCollider))]
public class DragScrewDriver : MonoBehaviour
{
    Vector3 screenPoint;
    Vector3 offset;
    public GameObject Pointer;
    public GameObject Screw;
    public GameObject ScrewAfterTigt;
    public GameObject ScrewDriverAnim;
    public GameObject StarParticle;
    public GameObject Baloons;
    public GameObject Next;
    /// <summary>
    /// isCollide blocks presses and releases from a hit until OpenDrag runs. isDrag stops drag
    /// handling after a hit. count is the index of the next screw, from 0 to 4.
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
            GetComponent<ScaleTo>().enabled = false;
            // Hides this object's mesh and shows child 0 in its place while the screwdriver is
            // held.
            GetComponent<MeshRenderer>().enabled = false;
            gameObject.transform.GetChild(0).gameObject.SetActive(true);
            // Marks the loose screw at the current index. Screw and ScrewAfterTigt must each have
            // at least four children.
            Pointer.transform.position = Screw.transform.GetChild(count).transform.position;
            Pointer.SetActive(true);

        }
    }
    void OnMouseUp()
    {
        if (!isCollide)
        {
            iTween.MoveTo(gameObject, new Vector3(0, -3.89f, 0), 0.2f);
            GetComponent<MeshRenderer>().enabled = true;
            gameObject.transform.GetChild(0).gameObject.SetActive(false);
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

        // The overlap test uses child 0's BoxCollider, not this object's own collider.
        if (gameObject.transform.GetChild(0).GetComponent<BoxCollider>().bounds.Intersects(Pointer.GetComponent<BoxCollider>().bounds))
        {
            isCollide = true;
            isDrag = true;
            Pointer.SetActive(false);
            ScrewDriverAnim.SetActive(true);
            gameObject.transform.GetChild(0).gameObject.SetActive(false);
            // Places the animation 0.9 to the right of and 0.34 below the tightened slot for this
            // screw.
            ScrewDriverAnim.transform.position = new Vector3(ScrewAfterTigt.transform.GetChild(count).transform.position.x + 0.9f, ScrewAfterTigt.transform.GetChild(count).transform.position.y - 0.34f, 0f);
            Invoke("OpenDrag", 3f);
            // Runs before OpenDrag fires, so OpenDrag sees the count already advanced and uses
            // count - 1. On the first hit, for example, slot 0 is swapped and count is 1.
            count++;
        }
    }
    public void OpenDrag()
    {
        // Screws one to three return the tool to rest. The fourth, with count at 4, takes the
        // finishing branch.
        if (count < 4)
        {
            ScrewDriverAnim.SetActive(false);
            GetComponent<MeshRenderer>().enabled = true;
            Screw.transform.GetChild(count - 1).gameObject.SetActive(false);
            // Hides the loose screw and shows its tightened version at the same index.
            ScrewAfterTigt.transform.GetChild(count - 1).gameObject.SetActive(true);
            iTween.MoveTo(this.gameObject, new Vector3(0, -3.89f, 0), 0.2f);
            gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
            GetComponent<ScaleTo>().enabled = true;
            // Allows presses again. isDrag is reset on the next press.
            isCollide = false;
        }
        else
        {
            StarParticle.SetActive(false);
            StarParticle.SetActive(true);
            Baloons.SetActive(true);

            ScrewDriverAnim.SetActive(false);
            Screw.transform.GetChild(count - 1).gameObject.SetActive(false);
            ScrewAfterTigt.transform.GetChild(count - 1).gameObject.SetActive(true);
            iTween.MoveTo(Next, iTween.Hash("x", 2.49f, "time", 0.5f, "easetype", iTween.EaseType.linear));
            // When this move ends, iTween calls onComplete on this object by name.
            iTween.MoveTo(gameObject, iTween.Hash("x", -8f, "time", 0.5f, "easetype", iTween.EaseType.linear, "oncompletetarget", gameObject, "oncomplete", "onComplete"));

        }

    }
    void onComplete()
    {
        Destroy(ScrewDriverAnim);
        Destroy(gameObject);


    }
}
