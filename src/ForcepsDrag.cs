/*
 * Lets the player drag a tool over a target area to treat it. While they overlap, each drag frame
 * raises the alpha of the target sprite and of the held-look child sprite by 0.005. It also
 * stretches the first child of a progress bar in y by the same step. When the bar reaches height
 * 1, the tool is locked and put back at rest. Half a second later, OnComplete slides the tool and
 * Tray out and Maker in.
 */
using UnityEngine;

public class ForcepsDrag : MonoBehaviour
{
    public GameObject StarParticles;

    public GameObject Maker;
    public GameObject Tray;
    public GameObject Pointer;
    public GameObject DetolEffect;
    public GameObject Pbar;


    Vector3 ScreenPoint;
    Vector3 Offset;

    bool IsDone;
    bool isDragging;
    /// <summary>
    /// Public count that goes up once, when the bar fills.
    /// </summary>
    public int count;

    void Start()
    {

    }

    void Update()
    {

    }

    #region Getting Mechine In its Postion
    void OnMouseDown()
    {
        if (!IsDone)
        {
            // Stops the Animator while the tool is held, and swaps child 0 for child 1 to show the
            // held look.
            GetComponent<Animator>().enabled = false;
            gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
            Pointer.SetActive(true);
            Pbar.SetActive(true);
            gameObject.transform.GetChild(1).gameObject.SetActive(true);
            gameObject.transform.GetChild(0).gameObject.SetActive(false);
            ScreenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);
            Offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0f));
        }
    }

    void OnMouseUp()
    {
        if (!IsDone)
        {
            // Turns off the sound and the idle animation again, and puts the tool back at rest.
            GetComponent<AudioSource>().enabled = false;
            GetComponent<Animator>().enabled = true;
            Pointer.SetActive(false);
            Pbar.SetActive(false);
            gameObject.transform.GetChild(0).gameObject.SetActive(true);
            gameObject.transform.GetChild(1).gameObject.SetActive(false);
            gameObject.transform.position = new Vector3(0, -3.79f, 0f);
        }
    }

    void OnMouseDrag()
    {

        if (isDragging)
            return;

        Vector3 currentScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0f);
        Vector3 currentPosition = Camera.main.ScreenToWorldPoint(currentScreenPoint) + Offset;
        transform.position = currentPosition;

        // The target only counts while its BoxCollider is enabled.
        if (gameObject.GetComponent<BoxCollider>().bounds.Intersects(DetolEffect.GetComponent<BoxCollider>().bounds)
        && DetolEffect.GetComponent<BoxCollider>().enabled)
        {
            // Keeps the colour white and raises only the alpha, by 0.005 for each drag frame spent
            // overlapping.
            DetolEffect.GetComponent<tk2dSprite>().color = new Color(1, 1, 1, DetolEffect.GetComponent<tk2dSprite>().color.a + 0.005f);
            gameObject.transform.GetChild(1).gameObject.GetComponent<tk2dSprite>().color = new Color(1, 1, 1, gameObject.transform.GetChild(1).gameObject.GetComponent<tk2dSprite>().color.a + 0.005f);
            Debug.Log("2");
            Pointer.SetActive(false);
            GetComponent<AudioSource>().enabled = true;
            // The bar grows only in y. x and z stay at 1.
            Pbar.transform.GetChild(0).transform.localScale = new Vector3(1, Pbar.transform.GetChild(0).transform.localScale.y + 0.005f, 1);
            // The bar counts as full when floor(y + 0.005) is 1. For example, y of 0.995 gives
            // 1.0, which floors to 1.
            if (Mathf.FloorToInt(Pbar.transform.GetChild(0).transform.localScale.y + 0.005f) == 1)
            {
                IsDone = true;
                isDragging = true;
                Pbar.SetActive(false);
                gameObject.transform.GetChild(0).gameObject.SetActive(true);
                gameObject.transform.GetChild(1).gameObject.SetActive(false);
                gameObject.transform.position = new Vector3(0, -3.79f, 0f);
                // OnComplete runs after 0.5 seconds. isDragging stays true, so dragging has no
                // further effect.
                Invoke("OnComplete", 0.5f);
                GetComponent<AudioSource>().enabled = false;
                count++;
            }
        }

    }
    #endregion


    #region Finall Method ToPlay mechine
    public void OnComplete()
    {
        StarParticles.SetActive(true);
        // Slides the tool and Tray off to x -7 and Maker in to x 0.
        iTween.MoveTo(gameObject, iTween.Hash("x", -7f, "time", 0.7f, "easetype", iTween.EaseType.linear));
        iTween.MoveTo(Tray, iTween.Hash("x", -7f, "time", 0.7f, "easetype", iTween.EaseType.linear));
        iTween.MoveTo(Maker, iTween.Hash("x", 0f, "time", 0.5f, "easetype", iTween.EaseType.linear));
    }
    #endregion
}
