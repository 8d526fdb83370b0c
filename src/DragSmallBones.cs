/*
 * Lets the player drag a piece onto two pointer markers, one after the other, showing a bone
 * object for each. OnMouseDown tilts the piece and shows Pointer while count is 0, or Pointer2
 * when count is 1. OnMouseDrag places the piece at the first pointer whose collider it overlaps
 * and whose collider is still enabled. It hides that piece and calls OnDone after 0.2 seconds.
 * OnDone either resets the piece for the second target or, once both are placed, slides Drill in
 * and destroys this object.
 */
using UnityEngine;

[RequireComponent(typeof(BoxCollider))]
public class DragSmallBones : MonoBehaviour
{
    Vector3 screenPoint;
    Vector3 offset;
    public GameObject Pointer;
    public GameObject Pointer2;
    public GameObject SmallBones;
    public GameObject SmallBones2;
    public GameObject Drill;
    public GameObject StarParticle;
    /// <summary>
    /// IsDone blocks press and release handling and isdrag stops drag handling, from a hit until
    /// OnDone resets them. count is the number of pointers reached, 0 to 2.
    /// </summary>
    bool IsDone;
    bool isdrag;
    int count;
    void OnMouseDown()
    {
        if (!IsDone)
        {
            screenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);
            offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0f));
            GetComponent<ScaleTo>().enabled = false;
            // Tilts the piece to 50 degrees around z while it is held. OnMouseUp and OnDone set it
            // back to 0.
            this.gameObject.transform.localRotation = Quaternion.Euler(0, 0, 50);

            if (count == 1)
            {
                Pointer2.SetActive(true);
            }
            else
            {
                Pointer.SetActive(true);
            }

        }
    }
    void OnMouseUp()
    {
        if (!IsDone)
        {
            GetComponent<ScaleTo>().enabled = true;
            this.gameObject.transform.localRotation = Quaternion.Euler(0, 0, 0);
            // This rest position is the same one OnDone uses.
            this.gameObject.transform.position = new Vector3(-0.269f, -4.24f, 0f);
            Pointer2.SetActive(false);
            Pointer.SetActive(false);
        }
    }
    void OnMouseDrag()
    {
        if (isdrag)
            return;

        Vector3 currentScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0f);
        Vector3 currentPosition = Camera.main.ScreenToWorldPoint(currentScreenPoint) + offset;
        transform.position = currentPosition;

        // Checking that the collider is enabled makes each pointer count once, because its
        // collider is switched off on the hit.
        if (gameObject.GetComponent<BoxCollider>().bounds.Intersects(Pointer.GetComponent<BoxCollider>().bounds) && Pointer.GetComponent<BoxCollider>().enabled)
        {
            Pointer.GetComponent<BoxCollider>().enabled = false;
            Pointer.SetActive(false);
            SmallBones.SetActive(true);
            gameObject.GetComponent<MeshRenderer>().enabled = false;
            StarParticle.SetActive(false);
            StarParticle.SetActive(true);
            IsDone = true;
            isdrag = true;
            // OnDone runs after 0.2 seconds, while the piece is still hidden and locked.
            Invoke("OnDone", 0.2f);
        }
        if (gameObject.GetComponent<BoxCollider>().bounds.Intersects(Pointer2.GetComponent<BoxCollider>().bounds) && Pointer2.GetComponent<BoxCollider>().enabled)
        {
            Pointer2.GetComponent<BoxCollider>().enabled = false;
            Pointer2.SetActive(false);
            SmallBones2.SetActive(true);
            gameObject.GetComponent<MeshRenderer>().enabled = false;
            StarParticle.SetActive(false);
            StarParticle.SetActive(true);
            IsDone = true;
            isdrag = true;
            Invoke("OnDone", 0.2f);
        }
    }
    void OnDone()
    {
        count++;
        // After the second placement count is 2 and the finishing branch runs. After the first it
        // is 1 and the piece resets.
        if (count == 2)
        {
            IsDone = true;
            isdrag = true;
            iTween.MoveTo(Drill, iTween.Hash("x", 0f, "time", 0.5f, "easetype", iTween.EaseType.linear, "oncompletetarget", gameObject, "oncomplete", "onComplete"));
        }
        else
        {
            print("Else");
            gameObject.GetComponent<MeshRenderer>().enabled = true;
            GetComponent<ScaleTo>().enabled = true;
            this.gameObject.transform.localRotation = Quaternion.Euler(0, 0, 0);
            this.gameObject.transform.position = new Vector3(-0.269f, -4.24f, 0f);
            // Unlocks the piece so the next press can show Pointer2.
            IsDone = false;
            isdrag = false;
        }
    }
    void onComplete()
    {



        Destroy(gameObject);
    }
}
