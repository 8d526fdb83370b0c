/*
 * Lets the player rub a machine over a wound made of at least three patches, shrinking each patch
 * while they overlap. Pressing shows the machine's child and the first child of each patch, with
 * sound; releasing hides them and returns the machine to its rest spot. Each drag frame in which
 * MachineCollider overlaps a patch shrinks that patch. Once patches 0, 1 and 2 are all under 0.3
 * in x scale, onComplete ends the task.
 */
using UnityEngine;

[RequireComponent(typeof(BoxCollider))]
public class DragMachine : MonoBehaviour
{
    public GameObject baloonPart;
    private Vector3 screenPoint;
    private Vector3 offset;
    public GameObject Wound;
    public GameObject Tube;
    public GameObject MachineCollider;
    public GameObject StarParticles;
    /// <summary>
    /// Set when the wound is cleared. From then on it blocks presses, drags and the release reset.
    /// </summary>
    bool isDone;
    int count;

    void OnMouseDown()
    {
        if (!isDone)
        {
            screenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);
            offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0));

            gameObject.GetComponent<ScaleTo>().enabled = false;
            gameObject.transform.GetChild(0).gameObject.SetActive(true);
            gameObject.GetComponent<AudioSource>().enabled = true;
            Wound.transform.GetChild(0).transform.GetChild(0).gameObject.SetActive(true);
            Wound.transform.GetChild(1).transform.GetChild(0).gameObject.SetActive(true);
            Wound.transform.GetChild(2).transform.GetChild(0).gameObject.SetActive(true);

            iTween.ScaleTo(gameObject, new Vector3(1, 1, 1), 0.2f);
        }
    }
    void OnMouseUp()
    {

        if (!isDone)
        {
            Wound.transform.GetChild(0).transform.GetChild(0).gameObject.SetActive(false);
            Wound.transform.GetChild(1).transform.GetChild(0).gameObject.SetActive(false);
            Wound.transform.GetChild(2).transform.GetChild(0).gameObject.SetActive(false);
            gameObject.GetComponent<AudioSource>().enabled = false;
            gameObject.transform.GetChild(0).gameObject.SetActive(false);
            iTween.MoveTo(gameObject, new Vector3(0f, -4.68f, 0), 0.3f);
            gameObject.GetComponent<ScaleTo>().enabled = true;
            gameObject.transform.GetChild(0).gameObject.SetActive(false);
        }
    }
    void OnMouseDrag()
    {
        if (isDone)
            return;

        Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0f);
        Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
        transform.position = curPosition;
        for (int i = 0; i < Wound.transform.childCount; i++)
        {
            if (MachineCollider.GetComponent<BoxCollider>().bounds.Intersects(Wound.transform.GetChild(i).GetComponent<BoxCollider>().bounds))
            {
                Wound.transform.GetChild(i).transform.GetChild(0).gameObject.SetActive(false);
                // Each overlapping frame takes 0.01 off x and y while x is above 0.2. Below 0.2
                // the patch is zeroed and its child's renderer is turned off. For example,
                // starting from 1.0, about 71 overlapping frames bring x under 0.3 for the
                // completion test.
                if (Wound.transform.GetChild(i).transform.localScale.x > 0.2)
                    Wound.transform.GetChild(i).transform.localScale = new Vector3((Wound.transform.GetChild(i).transform.localScale.x - 0.01f), (Wound.transform.GetChild(i).transform.localScale.y - 0.01f), 1f);
                if (Wound.transform.GetChild(i).transform.localScale.x < 0.2)
                {
                    Wound.transform.GetChild(i).transform.localScale = new Vector3(0f, 0f, 0f);
                    Wound.transform.GetChild(i).transform.GetChild(0).GetComponent<MeshRenderer>().enabled = false;
                }

            }
        }
        // Completion looks only at children 0, 1 and 2, whatever the number of children Wound has.
        if (Wound.transform.GetChild(0).transform.localScale.x < 0.3)
        {
            if (Wound.transform.GetChild(1).transform.localScale.x < 0.3)
            {
                if (Wound.transform.GetChild(2).transform.localScale.x < 0.3)
                {
                    // isDone is set before onComplete destroys Wound, so later drag frames and the
                    // release handler never touch the destroyed object.
                    isDone = true;
                    onComplete();
                }
            }
        }

    }

    public void DestroyObect()
    {
        Destroy(gameObject);
    }
    void onComplete()
    {
        StarParticles.SetActive(false);
        StarParticles.SetActive(true);
        baloonPart.SetActive(true);
        Destroy(Wound);
        gameObject.GetComponent<AudioSource>().enabled = false;
        gameObject.transform.GetChild(0).gameObject.SetActive(false);
        iTween.MoveTo(Tube, iTween.Hash("x", 2.55, "time", 1f, "easetype", iTween.EaseType.linear));
        // The machine leaves over 0.5 s and destroys itself through DestroyObect when the move
        // ends, while Tube slides in to x 2.55.
        iTween.MoveTo(gameObject, iTween.Hash("x", -8f, "time", 0.5f, "easetype", iTween.EaseType.linear, "oncompletetarget", gameObject, "oncomplete", "DestroyObect"));
    }
}
