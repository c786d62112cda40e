using UnityEngine;

public class LazerGrid : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider e){
		// GodMode prevents capture. captured is 1 for Hacker, 2 for Spy and 3 for Locksmith.
		if (e.gameObject.layer == 8 && !_Globals.Mast.GodMode){
			if (e.tag == "Hacker"){
				_Globals.Mast.captured = 1;
			} else if (e.tag == "Spy"){
				_Globals.Mast.captured = 2;
			} else if (e.tag == "Locksmith"){
				_Globals.Mast.captured = 3;
			}
			_Globals.Mast.gameOver = true;
			_Globals.Mast.lvlFail();
		}
	}
}
