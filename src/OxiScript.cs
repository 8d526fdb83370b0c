/*
 * Runs a timed step. Pressing the object hides its mesh and collider and shows two children of
 * OxiScreen, and 3 s later AfterMask cheers up the current character. AfterMask starts that
 * character's animator, swaps the sad face for the happy one, shows Baloons and hides Steam. It
 * also replays StarParticles and slides NextButton in while OxiScreen and OxiMask slide out.
 */
using UnityEngine;
[RequireComponent(typeof(BoxCollider))]
public class OxiScript : MonoBehaviour
{
    public GameObject OxiScreen;
    public GameObject OxiMask;
    public GameObject Baloons;
    public GameObject NextButton;
    public GameObject HappyFace;
    public GameObject Characters;
    public GameObject SadFace;
    public GameObject Steam;
    private Vector3 screenPoint;
    public GameObject StarParticles;
    private Vector3 offset;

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
        screenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);
        offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0));
        OnMask();

    }
    public void OnMask()
    {
        gameObject.GetComponent<MeshRenderer>().enabled = false;
        OxiScreen.transform.GetChild(2).gameObject.SetActive(true);
        OxiScreen.transform.GetChild(0).gameObject.SetActive(true);
        gameObject.GetComponent<BoxCollider>().enabled = false;

        // AfterMask runs 3 seconds later; the collider is off, so a second press can't schedule a
        // second run.
        Invoke("AfterMask", 3f);
    }

    public void DestroyObject()
    {
        Destroy(OxiMask);
        Destroy(OxiScreen);
    }

    public void AfterMask()
    {
        // Characters, HappyFace and SadFace each hold one child per character, indexed by
        // characterID. The animator sits on the character's first child.
        Characters.transform.GetChild(GameManager.Instance.characterID).transform.GetChild(0).GetComponent<Animator>().enabled = true;
        HappyFace.transform.GetChild(GameManager.Instance.characterID).gameObject.SetActive(true);
        SadFace.transform.GetChild(GameManager.Instance.characterID).gameObject.SetActive(false);
        Baloons.SetActive(true);
        Steam.SetActive(false);
        // Turning StarParticles off and then on re-runs its activation even when it was already
        // active.
        StarParticles.SetActive(false);
        StarParticles.SetActive(true);
        OxiScreen.transform.GetChild(0).gameObject.SetActive(false);
        iTween.MoveTo(NextButton, iTween.Hash("x", 2.55f, "time", 1f, "easetype", iTween.EaseType.linear));
        iTween.MoveTo(OxiScreen, iTween.Hash("x", -8f, "time", 1f, "easetype", iTween.EaseType.linear));
        iTween.MoveTo(OxiMask, iTween.Hash("x", -8f, "time", 1f, "easetype", iTween.EaseType.linear));
        // The 1 s delay matches the 1 s slides, so OxiMask and OxiScreen are destroyed after
        // reaching x -8.
        Invoke("DestroyObject", 1f);
    }
}
