using UnityEngine;

public class GuardCode : MonoBehaviour {
	public bool alert;

	// The trigger is the guard's view; the Spy is let pass.
	void OnTriggerStay (Collider e) {
		if (e.gameObject.layer == 8 && e.tag != "Spy") {
			alert = true;
		}
	}

	void OnTriggerExit (Collider e) {
		if (e.gameObject.layer == 8 && e.tag != "Spy") {
			alert = false;
		}
	}
}
