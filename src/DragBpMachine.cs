/*
 * Handles dragging a blood-pressure cuff onto the patient. While it is held, Pointer shows a
 * per-character target. When this object's collider meets Pointer's, input locks, the sad face
 * shows, this mesh hides and BpMachine appears at a per-character spot. Each ShowBpAnim call turns
 * the machine's first child back 45°. On the eighth call RemoveMachine runs, and the slide it
 * starts ends in onComplete. onComplete restores the happy face, replays the stars, sends this
 * object off, brings Injection in and removes this component.
 */
using UnityEngine;

[RequireComponent(typeof(BoxCollider))]
public class DragBpMachine : MonoBehaviour {
	public GameObject SadFace;
	public GameObject HappyFace;
	private Vector3 screenPoint;
	private Vector3 offset;
	public GameObject BpMachine;
	public GameObject Cotton;
	public GameObject Injection;
	public GameObject Pointer;
	public GameObject StarParticle;
	bool isDrag;
	bool iscollide;
	int count;
	void OnMouseDown()
	{
		// iscollide is never cleared in this class, so after a hit presses are ignored until the
		// component is removed.
		if (!iscollide) {
			// The ScaleTo component is off while the cuff is held and back on at release.
			GetComponent<ScaleTo> ().enabled = false;
			screenPoint = Camera.main.WorldToScreenPoint (gameObject.transform.position);
			offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 0f));
			Pointer.SetActive (true);
			// Only ids 0, 1 and 2 move Pointer. Any other id leaves it where it was.
			if (GameManager.Instance.characterID == 1) {
				Debug.Log ("Chaacter1");
				Pointer.transform.position = new Vector3 (1.8f, -1.182f, 0f);
			} else
				if (GameManager.Instance.characterID == 2) {
					Pointer.transform.position = new Vector3 (1.7f, -1.8f, 0f);
				} else if (GameManager.Instance.characterID == 0) {
					Pointer.transform.position = new Vector3 (1.94f, -2.108f, 0f);
				}
		}
	}

	 void OnMouseUp()
	{
		if (!iscollide) {
			GetComponent<ScaleTo> ().enabled = true;
			iTween.MoveTo (gameObject, new Vector3 (0, -4.14f, 0f), .3f);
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
		// The first overlap sets both flags. Further drag frames then return at once, so this
		// block runs only once.
		if (gameObject.GetComponent<BoxCollider> ().bounds.Intersects (Pointer.GetComponent<BoxCollider> ().bounds)) {
			isDrag = true;
			iscollide = true;
			SadFace.transform.GetChild (GameManager.Instance.characterID).gameObject.SetActive (true);
			HappyFace.transform.GetChild (GameManager.Instance.characterID).gameObject.SetActive (false);
			// For ids 0–2 this position is replaced just below. Any other id keeps Pointer at the
			// machine's second child.
			Pointer.transform.position = BpMachine.transform.GetChild (1).gameObject.transform.position;
			if (GameManager.Instance.characterID == 0) {
				Pointer.transform.position = new Vector3 (2.82f, -.62f, 0);
				BpMachine.transform.position = new Vector3 (2.38f, -.17f, 0f);
			}
			
			if (GameManager.Instance.characterID == 1) {
				Pointer.transform.position = new Vector3 (2.69f, .3012f, 0f);
				BpMachine.transform.localScale = new Vector3 (1, 1, 0);
				BpMachine.transform.position = new Vector3 (2.187f, .767f, 0f);
			}
			
			if (GameManager.Instance.characterID == 2) {
				Pointer.transform.position = new Vector3 (2.808f, -.439f, 0f);
				BpMachine.transform.localScale = new Vector3 (1, 1, 0);
				BpMachine.transform.position = new Vector3 (2.31f, .0f, 0f);
			}
			
			BpMachine.SetActive (true);
			gameObject.GetComponent<MeshRenderer> ().enabled = false;
		}
	}

	public void ShowBpAnim()
	{
		// The target is 45° below the current local z, so eight calls make 8 × 45 = 360°, a full
		// turn.
		iTween.RotateTo (BpMachine.transform.GetChild (0).gameObject, iTween.Hash ("z", BpMachine.transform.GetChild (0).gameObject.transform.localRotation.eulerAngles.z - 45, "time", .5f, "easetype", iTween.EaseType.linear));
		count = count + 1;
		// Only an exact 8 schedules removal, so calls after the eighth do not schedule it again.
		if (count == 8) {
			Invoke ("RemoveMachine", 0.5f);
		}
	}

	public void RemoveMachine()
	{
		// The cuff returns to the tray over 0.4 s. The tween's completion calls onComplete on this
		// object.
		iTween.MoveTo (gameObject, iTween.Hash ("x", -0.1751425f, "y", -3.81f, "time", .4f, "easetype", iTween.EaseType.linear, "oncompletetarget", gameObject, "oncomplete", "onComplete"));
		Pointer.SetActive (false);
		gameObject.GetComponent<MeshRenderer> ().enabled = true;
		BpMachine.SetActive (false);
	}

	void onComplete()
	{
		
		SadFace.transform.GetChild (GameManager.Instance.characterID).gameObject.SetActive (false);
		HappyFace.transform.GetChild (GameManager.Instance.characterID).gameObject.SetActive (true);
		StarParticle.SetActive (false);
		StarParticle.SetActive (true);
		iTween.MoveTo (gameObject, iTween.Hash ("x", -8f, "time", 1f, "easetype", iTween.EaseType.linear));
		// The test covers ids 0, 1 and 2, so Cotton moves only for any other id.
		if (GameManager.Instance.characterID == 0 || GameManager.Instance.characterID == 1 || GameManager.Instance.characterID == 2) {
			iTween.MoveTo (Injection, iTween.Hash ("x", 0f, "time", .5f, "easetype", iTween.EaseType.linear)); 
		} else {
			iTween.MoveTo (Cotton, iTween.Hash ("x", 0f, "time", .5f, "easetype", iTween.EaseType.linear)); 
		}
		// Removing this component ends drag handling while the object is still sliding out.
		Destroy (gameObject.GetComponent<DragBpMachine> ());
	}
}
