/*
 * Sets the second level-three key flag when a layer 8 collider enters, then hides the key and its
 * glow, shows its UI and plays its effects.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Lvl3Key02 : MonoBehaviour {
	public Renderer rend;
	public Collider coli;
	public GameObject glow;
	public ParticleSystem part;
	public AudioSource sauce;
	public GameObject keyUI;

	// Use this for initialization
	void Start () {
		keyUI.SetActive(false);
	}

	// Update is called once per frame
	void Update () {
	}

	void OnTriggerEnter(Collider e){
		if (e.gameObject.layer == 8) {
			_Globals.Mast.l3Key02 = true;
			keyUI.SetActive(true);
			rend.enabled = false;
			// Turning the collider off stops repeat pickups.
			coli.enabled = false;
			glow.SetActive(false);
			part.Play();
			sauce.Play();
			
		}
	}
}
