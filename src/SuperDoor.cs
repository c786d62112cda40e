using UnityEngine;

public class SuperDoor : MonoBehaviour {
	public Collider mainColl;
	public Animation anim;
	public AudioSource sauce;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Same sequence as the keyed doors, but there is no glow or key icon to hide.
	/// </summary>
	public void SuperDoorOpen(){
		mainColl.enabled = false;
		anim.Play();
		sauce.pitch = Random.Range(0.5f,1f);
		sauce.Play();
		// ReCompute Path finding Grid Manage
		_Globals.pathFinder.ResetMap();
	}
}
