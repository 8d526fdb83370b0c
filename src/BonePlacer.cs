/*
 * Lets the player drag this piece onto two bones, one after the other. Pressing straightens it and
 * stores a grab offset. Dragging moves it with the cursor and checks its first child's collider
 * against each bone. On a hit, both colliders are disabled, the piece and that bone slide left
 * together, and OnDone resets the piece 1.05 s later. After the second placement the piece slides
 * off and Rods slides in. Releasing without a hit tilts it back to 60° and returns it to its rest
 * spot.
 */
using UnityEngine;

public class BonePlacer : MonoBehaviour {
	public GameObject Rods;
	private Vector3 screenPoint;
	private Vector3 offset;
	public GameObject Bone1;
	public GameObject Bone2;
	int count;
	bool isDrag;
	bool iscollide;
	int Count;
	void OnMouseDown()
	{
		// iscollide stays true from a hit until OnDone, so a press during the placement slide does
		// nothing.
		if (!iscollide) {
			iTween.RotateTo (gameObject, new Vector3 (0f, 0f, 0f), .2f);
			screenPoint = Camera.main.WorldToScreenPoint (gameObject.transform.position);
			// The offset keeps the point that was grabbed under the cursor, so the piece does not
			// jump to centre on the mouse.
			offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 0f));
		}
	}

	 void OnMouseUp()
	{
		if (!iscollide) {
			iTween.RotateTo (gameObject, new Vector3 (0f, 0f, 60f), .2f);
			gameObject.transform.position=new Vector3(-0.099f,-3.24f,0f);
		}
	}

	void OnMouseDrag()
	{
		if (isDrag)
			return;
		
		Vector3 mousePos = new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 0f);
		
		Vector3 curPosition = Camera.main.ScreenToWorldPoint (mousePos) + offset;
		transform.position = curPosition;
		// The hit disables the bone's collider and the check requires it enabled, so each bone
		// accepts the piece only once.
		if (gameObject.transform.GetChild (0).gameObject.GetComponent<BoxCollider> ().bounds.Intersects (Bone1.GetComponent<BoxCollider> ().bounds)&&Bone1.GetComponent<BoxCollider>().enabled) {
			isDrag = true;
			iscollide = true;
			Bone1.GetComponent<BoxCollider> ().enabled = false;
			gameObject.transform.GetChild (0).gameObject.GetComponent<BoxCollider> ().enabled = false;
			gameObject.transform.position = new Vector3 (-0.051f, 0.52f, 0f);
			iTween.MoveTo (gameObject, iTween.Hash ("x", -0.097f, "time", 1f, "easetype", iTween.EaseType.linear));
			
			iTween.MoveTo (Bone1, iTween.Hash ("x", -.24f, "time", 1f, "easetype", iTween.EaseType.linear));
			// The 1.05 s delay lets the 1 s slides finish before OnDone moves the piece back and
			// unlocks dragging.
			Invoke ("OnDone", 1.05f);
		}
		if (gameObject.transform.GetChild (0).gameObject.GetComponent<BoxCollider> ().bounds.Intersects (Bone2.GetComponent<BoxCollider> ().bounds)&&Bone2.GetComponent<BoxCollider>().enabled) {
			isDrag = true;
			iscollide = true;
			Bone2.GetComponent<BoxCollider> ().enabled = false;
			gameObject.transform.GetChild (0).gameObject.GetComponent<BoxCollider> ().enabled = false;
			gameObject.transform.position = new Vector3 (-0.5317f, 0.26f, 0);
			iTween.MoveTo (gameObject, iTween.Hash ("x", -0.6317f, "time", 1f, "easetype", iTween.EaseType.linear));
			iTween.MoveTo (Bone2, iTween.Hash ("x", -.78f, "time", 1f, "easetype", iTween.EaseType.linear));
			Invoke ("OnDone", 1.05f);
		}
	}
	public void OnDone(){
		// Count counts finished placements; OnDone runs once per bone hit, so the second one ends
		// the step.
		Count++;
		gameObject.transform.position = new Vector3 (-0.097f, -3.24f, 0f);
		gameObject.transform.GetChild (0).gameObject.GetComponent<BoxCollider> ().enabled=true;
		isDrag = false;
		iscollide=false;
		if (Count == 2) {  
			// Setting both flags again keeps the piece from being grabbed or dragged while it
			// slides away.
			isDrag=true;
			iscollide=true;

			iTween.MoveTo (gameObject, iTween.Hash ("x", -8f, "time", 1f, "easetype", iTween.EaseType.linear));
			iTween.MoveTo (Rods, iTween.Hash ("x", 0.07f, "time", 1f, "easetype", iTween.EaseType.linear));
		}
	}
}
