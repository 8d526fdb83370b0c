/*
 * Lets the player drag a stethoscope onto StethoPoint, plays a heartbeat check and then hands over
 * to BPMachine. Pressing enlarges the stethoscope and shows StethoPoint at a fixed spot; releasing
 * without a hit shrinks it back and returns it to its rest spot. A hit sets the sad face and
 * slides StethoMachine in. After 0.8 s, ScaleHeart pulses the machine's first child with sound for
 * 5 s. OnComplete then restores the happy face, slides both tools out and BPMachine in, and onDone
 * hides this object.
 */
using UnityEngine;


public class StethoScript : MonoBehaviour
{
    public GameObject SadFace;
    public GameObject HappyFace;
    public GameObject BPMachine;
    public GameObject StethoMachine;
    public GameObject StethoPoint;
    private Vector3 ScreenPoint;
    private Vector3 Offset;
    public GameObject StarParticle;
    /// <summary>
    /// Set on a hit. IsDone makes presses and releases do nothing, and isDragging stops further
    /// drag moves.
    /// </summary>
    bool IsDone;
    bool isDragging;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnMouseDown()
    {
        if (!IsDone)
        {
            gameObject.GetComponent<ScaleTo>().enabled = false;
            iTween.ScaleTo(gameObject, iTween.Hash("x", 1f, "y", 1f, "time", 0.5f, "easetype", iTween.EaseType.linear));
            StethoPoint.SetActive(true);
            StethoPoint.transform.position = new Vector3(0.7f, -0.34f, 0f);
            ScreenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);
            Offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0));
        }
    }

    void OnMouseUp()
    {
        if (!IsDone)
        {
            gameObject.GetComponent<ScaleTo>().enabled = true;
            StethoPoint.SetActive(false);
            iTween.ScaleTo(gameObject, iTween.Hash("x", 0.9f, "y", 0.9f, "time", 0.5f, "easetype", iTween.EaseType.linear));
            iTween.MoveTo(gameObject, new Vector3(0f, -4.39f, 0), 0.2f);
        }
    }
    void OnMouseDrag()
    {
        if (isDragging)
            return;

        Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0f);
        Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + Offset;
        transform.position = curPosition;
        if (gameObject.GetComponent<BoxCollider>().bounds.Intersects(StethoPoint.GetComponent<BoxCollider>().bounds))
        {
            IsDone = true;
            isDragging = true;
            SadFace.transform.GetChild(GameManager.Instance.characterID).gameObject.SetActive(true);
            HappyFace.transform.GetChild(GameManager.Instance.characterID).gameObject.SetActive(false);

            iTween.MoveTo(StethoMachine, iTween.Hash("x", 2.26f, "time", 0.8f, "easetype", iTween.EaseType.linear));
            gameObject.transform.position = new Vector3(0.61f, -1.3f, 0f);
            StethoPoint.SetActive(false);
            // The 0.8 s delay matches StethoMachine's 0.8 s slide, so the heartbeat starts once
            // the machine is in place.
            Invoke("ScaleHeart", 0.8f);

        }
    }

    public void ScaleHeart()
    {
        StethoMachine.transform.GetChild(0).gameObject.GetComponent<AudioSource>().enabled = true;
        // pingPong makes the heart grow and shrink repeatedly between its starting scale and 0.8.
        iTween.ScaleTo(StethoMachine.transform.GetChild(0).gameObject, iTween.Hash("x", 0.8f, "y", 0.8f, "time", 0.5f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
        Invoke("OnComplete", 5f);
    }

    public void OnComplete()
    {
        SadFace.transform.GetChild(GameManager.Instance.characterID).gameObject.SetActive(false);
        HappyFace.transform.GetChild(GameManager.Instance.characterID).gameObject.SetActive(true);
        StethoMachine.transform.GetChild(0).gameObject.GetComponent<AudioSource>().enabled = false;
        StarParticle.SetActive(false);
        StarParticle.SetActive(true);

        iTween.MoveTo(StethoMachine, iTween.Hash("x", 5f, "time", 0.8f, "easetype", iTween.EaseType.linear));
        iTween.MoveTo(gameObject, iTween.Hash("x", -5f, "time", 0.8f, "easetype", iTween.EaseType.linear));
        // onDone runs 1 s later, after the 0.8 s slides have ended.
        Invoke("onDone", 1f);
        iTween.MoveTo(BPMachine, iTween.Hash("x", 0f, "time", 0.8f, "easetype", iTween.EaseType.linear));
    }
    public void onDone()
    {
        // The object is parked off screen at x -8 before it is deactivated.
        gameObject.transform.position = new Vector3(-8f, -2.6f, 0);
        gameObject.SetActive(false);
    }

}
