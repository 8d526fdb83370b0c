/*
 * Handles dragging a syringe to an injection point. Pressing shrinks and tilts it and shows
 * Pointer at a per-character spot. When InjectionCollider meets Pointer's collider, the syringe
 * turns to 124° and moves beside Pointer. When that move completes, injectPatient runs the plunger
 * and fill animations. The plunger's completion calls MoveOut, which slides the syringe off. That
 * slide's completion calls onComplete, which brings Mask in, replays the stars and removes this
 * component.
 */
using UnityEngine;

[RequireComponent(typeof(BoxCollider))]
public class DragInjection : MonoBehaviour {
	private Vector3 screenPoint;
	private Vector3 offset;
	public GameObject InjectionCollider;
	public GameObject Pullar;
	public GameObject Filler;
	public GameObject Pointer;
	public GameObject DetEffect;
	public GameObject Mask;
	public GameObject HappyFace;
	public GameObject SadFace;
	public GameObject StarParticle;
	bool isDrag;
	bool isFill;
	bool iscollide;
	public bool isSkincutting;
	void OnMouseDown()
	{
		if (!iscollide) {
			isDrag = false;
			screenPoint = Camera.main.WorldToScreenPoint (gameObject.transform.position);
			offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 0f));
			GetComponent<ScaleTo> ().enabled = false;
			// Held scale is fixed at 0.6 here. On release the ScaleTo component is re-enabled.
			gameObject.transform.localScale = new Vector3 (0.6f, 0.6f, 0.8f);
			iTween.RotateTo (gameObject, new Vector3 (0f, 0f, 43.63f), 0.2f);
			// Pointer appears only for ids 0, 1 and 2, each at its own x.
			if (GameManager.Instance.characterID == 0) {
				Pointer.SetActive (true);
				Pointer.transform.position = new Vector3 (-1.58f, -.89f, 0f);
			}
			if (GameManager.Instance.characterID == 1) {
				print ("Character1");
				Pointer.SetActive (true);
				Pointer.transform.position = new Vector3 (-1.491f, -.89f, 0f);
			}
			if (GameManager.Instance.characterID == 2) {
				Pointer.SetActive (true);
				Pointer.transform.position = new Vector3 (-1.621f, -.89f, 0f);
			}
		}
	}

	 void OnMouseUp()
	{
		if (!iscollide) {
			Pointer.SetActive (false);
			iTween.RotateTo (gameObject, new Vector3 (0f, 0f, 90f), 0.2f);
			GetComponent<ScaleTo> ().enabled = true;
			
			// Without a hit, the syringe returns to its tray spot in 0.3 s.
			iTween.MoveTo (gameObject, iTween.Hash ("x", 0f, "y", -4.14f, "time", .3f));
		}
	}

	public void injectPatient(){
		GetComponent<AudioSource> ().enabled = true;
		// isFill starts the fade of DetEffect in Update.
		isFill = true;
		// When isSkincutting is set, the faces are left alone both here and in MoveOut.
		if (!isSkincutting) {
			HappyFace.transform.GetChild (GameManager.Instance.characterID).gameObject.SetActive (false);
			SadFace.transform.GetChild (GameManager.Instance.characterID).gameObject.SetActive (true);
		}
		// The plunger takes 1.7 s and the filler 2 s, so MoveOut starts while the filler is still
		// shrinking.
		iTween.MoveTo (Pullar, iTween.Hash ("x", Pullar.transform.position.x-0.45f, "y",Pullar.transform.position.y-0.3, "time", 1.7f, "easetype", iTween.EaseType.linear,"oncompletetarget",gameObject,"oncomplete","MoveOut"));
		iTween.ScaleTo (Filler, iTween.Hash ("y", 0f, "time", 2f, "easetype", iTween.EaseType.linear));
	}
	public void MoveOut()
	{
		if (!isSkincutting) {
			HappyFace.transform.GetChild (GameManager.Instance.characterID).gameObject.SetActive (true);
			SadFace.transform.GetChild (GameManager.Instance.characterID).gameObject.SetActive (false);
		}
		iTween.MoveTo (gameObject, iTween.Hash ("x", -8f, "time", 1f, "easetype", iTween.EaseType.linear,"oncompletetarget",gameObject,"oncomplete","onComplete"));
	}
	 void OnMouseDrag()
	{
		if (isDrag)
			return;
		
		Vector3 mousePos = new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 0f);
		
		Vector3 curPosition = Camera.main.ScreenToWorldPoint (mousePos) + offset;
		transform.position = curPosition;
		if (InjectionCollider.GetComponent<BoxCollider> ().bounds.Intersects (Pointer.GetComponent<BoxCollider> ().bounds)) {
			iscollide = true;
			isDrag = true;
			Pointer.SetActive (false);
			iTween.RotateTo (gameObject, iTween.Hash ("z", 124f, "time", 1f, "easetype", iTween.EaseType.linear));
			// The target is 1 right of Pointer and 0.8 above it. For id 0, Pointer at (-1.58,
			// -0.89) gives (-0.58, -0.09). Pointer's position is read after it is deactivated.
			iTween.MoveTo (gameObject, iTween.Hash ("x", Pointer.transform.position.x + 1, "y", Pointer.transform.position.y + 0.8f, "time", 1f, "easetype", iTween.EaseType.linear,"oncompletetarget",gameObject,"oncomplete","injectPatient"));      
		}
	}

	 void Update()
	{
		if (isFill) {
			// Alpha drops 0.007 per frame, so from 1 it takes about 143 frames and can end just
			// below zero. The fade time depends on frame rate.
			if (DetEffect.GetComponent<tk2dSprite> ().color.a > 0) {
				DetEffect.GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, DetEffect.GetComponent<tk2dSprite> ().color.a - 0.007f);
				
			} else {
				isFill = false;
			}
		}
	}

void onComplete()
	{
		// Mask slides in to x 0 over 0.5 s.
		iTween.MoveTo (Mask, iTween.Hash ("x", 0f, "time", .5f, "easetype", iTween.EaseType.linear));
		StarParticle.SetActive (false);
		StarParticle.SetActive (true);
		Destroy (gameObject.GetComponent<DragInjection> ());
	}
}
