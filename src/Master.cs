using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;

public class Master : MonoBehaviour {
	public bool GodMode;
	public bool gameOver;
	// 1 Hacker, 2 Spy, 3 Locksmith, as LazerGrid sets it.
	public int captured;
	public bool l3Key01;
	public bool l3Key02;
	// 1-based into crew; 0 until one is picked.
	public int charSelected;
	public GridPlayer[] crew;
	public GameObject failUI;
	bool playing = true;

	// Update is called once per frame
	void Update () {
		if (playing && !gameOver && Input.GetMouseButtonDown(0)) {
			Vector3 point = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			for (int i = 0; i < crew.Length; i++) {
				if (Vector3.Distance(crew[i].transform.position, point) < 0.5f) {
					charSelected = i + 1;
					return;
				}
			}
			if (charSelected > 0) {
				GridPlayer player = crew[charSelected - 1];
				player.CallJSPath(player.transform.position, point);
			}
		}
	}

	public void gameActive (bool active) {
		playing = active;
	}

	// Ends after the seconds or at a click, whichever comes first; a click in its first frame doesn't count.
	public IEnumerator waitOrClick (float seconds) {
		float end = Time.time + seconds;
		yield return null;
		while (Time.time < end && !Input.GetMouseButtonDown(0)) {
			yield return null;
		}
	}

	public void lvlFail () {
		failUI.SetActive(true);
	}

	public void lvlWon () {
		SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
	}
}
