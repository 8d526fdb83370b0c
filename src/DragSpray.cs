/*
 * Handles spraying a target area. Pressing swaps this mesh for SprayAfterPick and puts Pointer and
 * SprayEffect at one spot, lower for character 2. Each drag frame with SprayAfterPick over
 * SprayEffect raises the effect's alpha. When the alpha reaches 1, onComplete sends the spray off,
 * brings Injection in and removes this component. An early release returns the spray to its tray.
 */
using UnityEngine;

[RequireComponent(typeof(BoxCollider))]
public class DragSpray : MonoBehaviour {
	private Vector3 screenPoint;
	private Vector3 offset;
	public GameObject SprayEffect;
	public GameObject SprayAfterPick;
	public GameObject Injection;
	public GameObject Pointer;
	public GameObject StarParticle;
	void OnMouseDown()
	{
		// There is no lock flag here, so every press works until the component is removed.
		screenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);
		offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0f));
		GetComponent<ScaleTo>().enabled=false;
		gameObject.GetComponent<MeshRenderer>().enabled=false;
		SprayAfterPick.SetActive (true);
		if(GameManager.Instance.characterID==2)
		{Pointer.transform.position=new Vector3(-1.76f,-2.95f,0);}
		else
			Pointer.transform.position=new Vector3(-1.76f,-2.33f,0);
		// SprayEffect is placed under Pointer so the fade appears where the player aims.
		SprayEffect.transform.position = Pointer.transform.position;
		Pointer.SetActive (true);
	}

	 void OnMouseUp()
	{
		GetComponent<ScaleTo>().enabled=true;
		iTween.MoveTo(gameObject,new Vector3(0f,-3.94f,0f),.2f);
		gameObject.GetComponent<MeshRenderer>().enabled=true;
		SprayAfterPick.SetActive (false);
		Pointer.SetActive (false);
	}

	 void OnMouseDrag()
	{
		
		Vector3 mousePos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0f);

		Vector3 curPosition = Camera.main.ScreenToWorldPoint(mousePos) + offset;
		transform.position = curPosition;

		
		// Pointer hides while the spray is over the target and shows again when it leaves.
		if(SprayAfterPick.GetComponent<BoxCollider>().bounds.Intersects(SprayEffect.GetComponent<BoxCollider>().bounds)){
			Pointer.SetActive (false);
			// Alpha rises 0.005 per drag frame, so from 0 it needs about 200 frames over the
			// target. Release does not reset it, so progress carries over.
			if(SprayEffect.GetComponent<tk2dSprite>().color.a<1)
			{
				SprayEffect.GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,SprayEffect.GetComponent<tk2dSprite>().color.a+0.005f);
				
			}
			else
			{
				onComplete();
			}
		}else
		{
			Pointer.SetActive (true);
		}
	}

	void onComplete()
	{
		Pointer.SetActive (false);
		gameObject.GetComponent<MeshRenderer>().enabled=true;
		SprayAfterPick.SetActive (false);
		StarParticle.SetActive(false);
		StarParticle.SetActive(true);
		// Disabling the AudioSource stops the spray sound.
		SprayAfterPick.GetComponent<AudioSource>().enabled = false;
		iTween.MoveTo (gameObject, iTween.Hash ("x", -8f, "time", .5f, "easetype", iTween.EaseType.linear));
		iTween.MoveTo (Injection, iTween.Hash ("x",0f, "time", .5f, "easetype", iTween.EaseType.linear)); 
		Destroy(gameObject.GetComponent<DragSpray>());
	}
}
