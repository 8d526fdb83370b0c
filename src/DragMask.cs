/*
 * Handles dragging an oxygen mask onto the patient's face. Pressing shows Pointer at a
 * per-character spot and stops the ScaleTo component. When MaskCollider meets Pointer's collider,
 * the mask snaps onto the character. It then stops the animator of the character's first child,
 * shows that child's mesh and swaps to the sad face. Finally it shows Steam, replays the stars and
 * slides OxyMachine in. Both flags stay set afterwards, so the mask can no longer be pressed or
 * dragged.
 */
using UnityEngine;
[RequireComponent(typeof(BoxCollider))]
public class DragMask : MonoBehaviour {
	private Vector3 screenPoint;
	private Vector3 offset;
	public GameObject MaskCollider;
	public GameObject OxyMachine;
	public GameObject StarParticle;
	public GameObject Characters;
	public GameObject HappyFace;
	public GameObject SadFace;
	public GameObject Pointer;
	public GameObject Steam;
	bool isDrag;
	bool iscollide;
	void OnMouseDown()
	{
		if (!iscollide) {
			screenPoint = Camera.main.WorldToScreenPoint (gameObject.transform.position);
			offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 0f));
			// Sets a default spot first. Id 0 sets the same value, id 1 replaces it and id 2 keeps
			// it.
			Pointer.transform.position = new Vector3 (-0.01f, 1.36f, 0f);
			gameObject.transform.localScale = new Vector3 (1f, 1f, 1f);
			Pointer.SetActive (true);
			if (GameManager.Instance.characterID == 0) {
				Pointer.transform.position = new Vector3 (-.01f, 1.36f, 0f);
			}
			if (GameManager.Instance.characterID == 1) {
				Pointer.transform.position = new Vector3 (.0f, 1.17f, 0f);
			}
			GetComponent<ScaleTo> ().enabled = false;
		}
	}

	 void OnMouseUp()
	{
		if (!iscollide) {
			// Without a hit, the mask returns to its rest spot in 0.2 s.
			iTween.MoveTo (gameObject, new Vector3 (-0.1751425f, -4.9f, 0f), .2f);
			GetComponent<ScaleTo> ().enabled = true;
			Pointer.SetActive (false);
		}
	}

	void OnMouseDrag()
	{
		if (isDrag)
			return;
		
		Vector3 mousePos = new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 0f);
		
		Vector3 curPosition = Camera.main.ScreenToWorldPoint (mousePos) + offset;
		transform.position = curPosition;
		if (MaskCollider.GetComponent<BoxCollider> ().bounds.Intersects (Pointer.GetComponent<BoxCollider> ().bounds)) {
			isDrag = true;
			iscollide = true;
			Pointer.SetActive (false);
			Debug.Log ("collide");
			// Takes the characterID-th child of Characters and then that child's first child.
			Characters.transform.GetChild (GameManager.Instance.characterID).transform.GetChild (0).GetComponent<Animator> ().enabled = false;
			Characters.transform.GetChild (GameManager.Instance.characterID).transform.GetChild (0).GetComponent<MeshRenderer> ().enabled = true;
			HappyFace.transform.GetChild (GameManager.Instance.characterID).gameObject.SetActive (false);
			SadFace.transform.GetChild (GameManager.Instance.characterID).gameObject.SetActive (true);
			// Each id 0–2 gets its own snap position with z scale 0. Any other id leaves the mask
			// where it was dropped.
			if (GameManager.Instance.characterID == 0) {
				gameObject.transform.position = new Vector3 (0.03f, 0.13f, 0f);
				gameObject.transform.localScale = new Vector3 (1, 1, 0);
			}
			if (GameManager.Instance.characterID == 1) {
				gameObject.transform.position = new Vector3 (.01f, 0.28f, 0f);
				gameObject.transform.localScale = new Vector3 (1f, 1f, 0);
			}
			if (GameManager.Instance.characterID == 2) {
				gameObject.transform.position = new Vector3 (.01f, .27f, 0);
				gameObject.transform.localScale = new Vector3 (1f, 1f, 0);
			}
			Steam.SetActive (true);
			// onComplete runs at once, not after a tween, and this component is not removed.
			onComplete ();
		}
	}

	void onComplete()
	{
		StarParticle.SetActive (false);
		StarParticle.SetActive (true);
		iTween.MoveTo (OxyMachine, iTween.Hash ("x", -1.76f, "time", 1f, "easetype", iTween.EaseType.linear));
	}
}
