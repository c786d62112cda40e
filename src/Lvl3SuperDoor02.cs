using UnityEngine;

public class Lvl3SuperDoor02 : MonoBehaviour {
	public Collider mainColl;
	public Animation anim;
	public AudioSource sauce;
	public GameObject glow;
	public GameObject KeyUI;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	public void SuperDoorOpen(){
		// Disabled ahead of ResetMap so the recomputed grid is built after the collider is off.
		mainColl.enabled = false;
		glow.SetActive(false);
		KeyUI.SetActive(false);
		anim.Play();
		sauce.pitch = Random.Range(0.5f,1f);
		sauce.Play();
		// ReCompute Path finding Grid Manage
		_Globals.pathFinder.ResetMap();
	}
}
