/*
 * Unlocks crew toggles as each crew member is first selected. A coroutine compares
 * _Globals.Mast.charSelected with each index plus one, latches the matching active flag to true,
 * and mirrors every flag into its toggle's interactable state.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class TutScript : MonoBehaviour {

    public Toggle[] charToggle;
    public CanvasGroup[] charCan;

    /// <summary>
    /// Index i matches charSelected i+1 and must be valid for charToggle; for example, charSelected
    /// 2 sets active[1].
    /// </summary>
    public bool[] active = new bool[3];

    // Use this for initialization
    void Start() {
        charToggle[0].interactable = active[0];
        charToggle[1].interactable = active[1];
        charToggle[2].interactable = active[2];

        StartCoroutine(crewMemFound());
    }
	
	// Update is called once per frame
	void Update () {
	
	}

    IEnumerator crewMemFound() {
        // Skipping one frame lets every Start, including the one that assigns _Globals.Mast, run
        // first.
        yield return null;

        while (!_Globals.Mast.gameOver) {
            for (int i = 0; i < active.Length; i++) {
                if (!active[i] && _Globals.Mast.charSelected == i+1) {
                    active[i] = true;
                }

                charToggle[i].interactable = active[i];
                // Yielding inside the loop checks one index per frame.
                yield return null;
            }

            yield return null;
        }

        yield return null;
    }
}
