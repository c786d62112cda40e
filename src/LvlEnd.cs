/*
 * Ends the level once all three characters have stopped inside the trigger. Each stopped character
 * sets its slot in charFin and, if a lift exists, is parented to liftbox. A coroutine then plays
 * the lift and reports the win.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class LvlEnd : MonoBehaviour {
	public Animation lift;
	public bool[] charFin = new bool[3];
	Transform liftbox;
	private static Dictionary <string, int> av = new Dictionary <string, int>();

	// Use this for initialization
	void Start () {
		if (lift) {
			liftbox = lift.transform.FindChild ("Plane005");
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerStay(Collider e){
		switch(e.tag)
		{
		case "Hacker":
			if(!e.gameObject.GetComponent<GridPlayer>().isWalking){
				charFin[0] = true;
				if (lift) {
					e.transform.parent = liftbox;
				}
			}
			break;
		case "Spy":
			if(!e.gameObject.GetComponent<GridPlayer>().isWalking){
				charFin[1] = true;
				if (lift) {
					e.transform.parent = liftbox;
				}
			}
			break;
		case "Locksmith":
			if(!e.gameObject.GetComponent<GridPlayer>().isWalking){
				charFin[2] = true;
				if (lift) {
					e.transform.parent = liftbox;
				}
			}
			break;
		}
		// This callback runs every physics step, so the gameOver check stops it from starting the
		// coroutine again, because lvlEnd sets that flag at once.
		if (charFin[0] && charFin[1] && charFin[2] && !_Globals.Mast.gameOver) {
			StartCoroutine("lvlEnd");
		}
	}

	IEnumerator lvlEnd()
	{
		_Globals.Mast.gameOver = true;
		if (lift) {
			lift.Play ();
			yield return new WaitForSeconds(2f);
		}
		_Globals.Mast.lvlWon();
		yield return null;
	}
}
