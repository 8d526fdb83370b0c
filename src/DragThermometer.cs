/*
 * Lets the player drag a thermometer onto Pointer, then runs a counting reading. Pressing hides
 * the mesh, shows child 2 and shows Pointer; releasing without a hit restores the mesh and sends
 * the thermometer back. On a hit the character's sad face shows and the thermometer is placed at a
 * fixed spot. ShowAnim then counts on child 0's text until onComplete restores the happy face and
 * brings in StethoScop.
 */
using UnityEngine;

[RequireComponent(typeof(BoxCollider))]
public class DragThermometer : MonoBehaviour
{
    private Vector3 screenPoint;
    private Vector3 offset;
    public GameObject Pointer;
    public GameObject StethoScop;
    public GameObject StarParticle;
    public GameObject SadFace;
    public GameObject HappyFace;
    bool isDrag;
    /// <summary>
    /// Set on a hit. It blocks new presses and the release reset, while isDrag stops further drag
    /// moves.
    /// </summary>
    bool iscollide;
    int count;


    void OnMouseDown()
    {
        if (!iscollide)
        {
            screenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);
            offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0));
            gameObject.transform.localScale = new Vector3(1, 1, 1);
            gameObject.transform.GetChild(2).gameObject.SetActive(true);
            gameObject.GetComponent<MeshRenderer>().enabled = false;
            Pointer.SetActive(true);

            gameObject.GetComponent<ScaleTo>().enabled = false;
        }
    }
    void OnMouseUp()
    {
        if (!iscollide)
        {

            gameObject.transform.GetChild(2).gameObject.SetActive(false);
            gameObject.GetComponent<MeshRenderer>().enabled = true;

            iTween.MoveTo(gameObject, new Vector3(0f, -4.19f, 0), 0.2f);
            gameObject.GetComponent<ScaleTo>().enabled = true;
            Pointer.SetActive(false);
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
            iscollide = true;
            Pointer.SetActive(false);
            // SadFace and HappyFace hold one child per character, picked by
            // GameManager.Instance.characterID.
            SadFace.transform.GetChild(GameManager.Instance.characterID).gameObject.SetActive(true);
            HappyFace.transform.GetChild(GameManager.Instance.characterID).gameObject.SetActive(false);
            gameObject.transform.position = new Vector3(-1.08f, 1.83f, 0f);

            ShowAnim();
        }

    }

    public void ShowAnim()
    {
        gameObject.GetComponent<AudioSource>().enabled = true;

        gameObject.transform.GetChild(0).gameObject.SetActive(true);
        // Shows count before incrementing it, so the text runs from 0 to 100.
        gameObject.transform.GetChild(0).GetComponent<tk2dTextMesh>().text = count.ToString();
        gameObject.transform.GetChild(1).gameObject.SetActive(true);
        count++;
        // Each call reschedules itself 0.05 s later. After the call that shows 100, count is 101
        // and onComplete follows 0.5 s later, so the reading takes about 101 × 0.05 ≈ 5 s plus 0.5
        // s.
        if (count == 101)
            Invoke("onComplete", 0.5f);
        else
            Invoke("ShowAnim", 0.05f);
    }
    void onComplete()
    {
        gameObject.GetComponent<AudioSource>().enabled = false;
        gameObject.transform.GetChild(1).gameObject.SetActive(false);
        StarParticle.SetActive(true);

        SadFace.transform.GetChild(GameManager.Instance.characterID).gameObject.SetActive(false);
        HappyFace.transform.GetChild(GameManager.Instance.characterID).gameObject.SetActive(true);

        iTween.MoveTo(gameObject, iTween.Hash("x", -8f, "time", 1f, "easetype", iTween.EaseType.linear));
        iTween.MoveTo(StethoScop, iTween.Hash("x", 0f, "time", 1f, "easetype", iTween.EaseType.linear));
        // Removing this component stops further mouse handling while the object slides to x -8.
        Destroy(gameObject.GetComponent<DragThermometer>());

    }
}
