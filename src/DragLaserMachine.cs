/*
 * Lets the player drag a laser tool over germs, which are the children of Dirt, removing one germ
 * per contact. Pressing turns on the tool's two children and its sound, and releasing without a
 * hit resets it to its rest spot. When child 1's box meets a germ at full scale, the tool locks
 * onto that germ and the germ shrinks to zero over 1 s. RemoveGerm then hides the germ and either
 * re-arms the tool or, when it counts seven hidden germs, runs onComplete.
 */
using UnityEngine;

[RequireComponent(typeof(BoxCollider))]
public class DragLaserMachine : MonoBehaviour
{
    private Vector3 screenPoint;
    private Vector3 offset;
    public GameObject Dirt;
    public GameObject Spray;
    public GameObject StarParticles;
    public GameObject GermSound;
    /// <summary>
    /// Number of hidden germs counted by RemoveGerm; reaching 7 ends the task.
    /// </summary>
    int count;
    bool isDone;
    bool isCollide;
    void OnMouseDown()
    {
        if (!isCollide)
        {
            isDone = false;
            screenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);
            offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0));
            gameObject.transform.GetChild(0).gameObject.SetActive(true);
            gameObject.transform.GetChild(1).gameObject.SetActive(true);
            gameObject.GetComponent<ScaleTo>().enabled = false;
            gameObject.GetComponent<AudioSource>().enabled = true;
            iTween.ScaleTo(gameObject, new Vector3(1, 1, 1), 0.2f);
        }
    }
    void OnMouseUp()
    {
        if (!isDone)
        {
            gameObject.GetComponent<AudioSource>().enabled = false;
            gameObject.transform.position = new Vector3(-0.566f, -3.383f, 0f);
            gameObject.transform.GetChild(0).gameObject.SetActive(false);
            gameObject.transform.GetChild(1).gameObject.SetActive(false);

            gameObject.GetComponent<ScaleTo>().enabled = true;
        }
    }
    void OnMouseDrag()
    {
        if (isDone)
            return;

        Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0f);
        Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
        transform.position = curPosition;
        for (int i = 0; i < Dirt.transform.childCount; i++)
        {
            if (gameObject.transform.GetChild(1).GetComponent<BoxCollider>().bounds.Intersects(Dirt.transform.GetChild(i).GetComponent<BoxCollider>().bounds))
            {
                // Only a germ still at an x scale of exactly 1 qualifies, so a germ that is
                // already shrinking is not picked again.
                if (Dirt.transform.GetChild(i).transform.localScale.x == 1)
                {
                    isCollide = true;
                    isDone = true;
                    gameObject.transform.GetChild(1).gameObject.SetActive(true);
                    Dirt.transform.GetChild(i).GetComponent<AudioSource>().Play();
                    Dirt.transform.GetChild(i).GetComponent<Germ>().enabled = false;
                    // The tool is parked just up and right of the germ (+0.4, +0.2) while it
                    // shrinks.
                    gameObject.transform.position = new Vector3(Dirt.transform.GetChild(i).transform.position.x + 0.4f, Dirt.transform.GetChild(i).transform.position.y+0.2f, 0f);
                    iTween.ScaleTo(Dirt.transform.GetChild(i).gameObject, iTween.Hash("x",0f,"y",0f,"time",1f,"easetype",iTween.EaseType.linear,"oncompletetarget",gameObject,"oncomplete","RemoveGerm","oncompleteparams",Dirt.transform.GetChild(i).gameObject));

                }
            }

        }


    }

     public void RemoveGerm(GameObject Germs)
    {
        Germs.SetActive(false);
        // The loop resets count to 0 and stops at the first active germ; if none is active, count
        // ends as the number of children. For example, with 7 children all hidden, count goes from
        // 0 to 7 and the task completes. With child 2 still active, count is 0 and the tool is
        // re-armed.
        for (int i = 0; i < Dirt.transform.childCount; i++)
        {
            if(Dirt.transform.GetChild(i).gameObject.activeSelf)
            {
                count=0;
                break;
            }
            count++;
        }
        if(count==7)
        {
            isDone=true;
            onComplete();
        }
        else
        {
            isCollide=false;
            gameObject.GetComponent<AudioSource>().enabled = false;
            gameObject.transform.position = new Vector3(-0.566f, -3.383f, 0f);
            gameObject.transform.GetChild(0).gameObject.SetActive(false);
            gameObject.transform.GetChild(1).gameObject.SetActive(false);

            gameObject.GetComponent<ScaleTo>().enabled = true;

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
       gameObject.GetComponent<AudioSource>().enabled = false;
       // Destroying Dirt removes all germs at once. Spray then slides to x 0, and the end of that
       // move destroys this tool.
       Destroy(Dirt);
       iTween.MoveTo(gameObject,iTween.Hash("x",-8f,"time",0.5f,"easetype",iTween.EaseType.linear));
       iTween.MoveTo(Spray,iTween.Hash("x",0f,"time",0.5f,"easetype",iTween.EaseType.linear,"oncompletetarget",gameObject,"oncomplete","DestroyObect"));
    }
}
